using UnityEngine;

public class Gota : MonoBehaviour
{
    //creas el final dela gota (la cantidad de cada unado de sus variables que abarca) y en el controlador cacchas el obtener componente del árbol que tiene el controlador
    public GameObject fin;
    private GameObject controlador;
    private int atras;
    private Color targetColor; //   el color hacia el que ella se confluirá hacia el.
    private Vector3 finPos; // la posición final hacia la que se moverá la gota

    // Start is called before the first frame update
    void Start()
    {
        controlador = GameObject.FindGameObjectWithTag("GameController");
        // The z depth is truncated to an int, so a spawn z in the range -8 to 7 adds between -0.08
        // and 0.07 per frame to the step.
        atras = (int)transform.position.z;
        // Only the height comes from the end object, so the drop falls straight down and stops
        // there.
        finPos = new Vector3(transform.position.x, fin.transform.position.y, transform.position.z); //en nuestra posición final tomamos solo la y del final y mantenemos la x y la z de la gota
    }

    // cada frame le sumaremos su posici+on a  move towards con su espacio final, su velocidad y a la velocidad le sumaremos su posición de atras dividido en 100f y  el color de la sombra será la funcion que le dara el color
    void Update()
    {
        targetColor = ActColor();
        GetComponent<SpriteRenderer>().color = ActColor();
        // The step is per frame, not scaled by time: at z 5 the drop moves 0.23 units each frame.
        transform.position = Vector3.MoveTowards(transform.position, finPos, 0.18f + atras / 100f);
    }

    //colo es el color q le pertenece (le da el color apartir del color del componente control donde sale de la funcion control.
    private Color ActColor()
    {
        // The lookup happens twice per frame per drop, and it fails if no object has this tag or
        // it lacks Control.
        return controlador.GetComponent<Control>().color;
    }
}
