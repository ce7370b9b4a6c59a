using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Control : MonoBehaviour
{
    // color que importaremos a cada una de las gotas y su base de colores con su así como el actual
    public Color color;
    /// <summary>
    /// Entries are read in order starting from index 1, because the index is advanced before it is
    /// read; an empty list makes that read fail.
    /// </summary>
    public List<Color> baseDeCol;
    private int actual;
    private Color colTarget; // un lugar donde almacenaremos el color que queremos

    //esceso de al inicio hacer su color random y llamar el 
    void Start()
    {
        color = SiguienteColor();
        StartCoroutine(CambiarColor());
    }

    // Update is called once per frame
    void Update()
    {
        // das el color en uno metodo que tiene el target que este es Lerp random
        color = Color.Lerp(color, colTarget,0.03f);
    }

    // en bucle toma el siguiente color de la base como objetivo y luego espera 10 segundos
    IEnumerator CambiarColor()
    {

        while (true)
        {
            Debug.Log("Caaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaambio");
            colTarget = SiguienteColor();
            yield return new WaitForSeconds(10f);

        }
    }

    // le sumas un +1 al rango de actual a base de 0
    // si el color actual es igual a la cuena de colores ponle 0 para que de vuelta al color 0 de la base
   
    Color SiguienteColor()
    {
        // Pre-increment, so the first call returns entry 1 unless the list has one entry; at the
        // end of the list the index wraps back to 0.
        actual++;
        if (actual == baseDeCol.Count)
        {
            actual = 0;
        }

        return baseDeCol[actual];
    }

}
