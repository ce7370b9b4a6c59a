using UnityEngine;

public class DestruirGotas : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    // cuando un collider entra en (este objeto) se destruye el objeto de ese collider
    private void OnTriggerEnter(Collider other)
    {
        // A delay of 0 still removes the object at the end of the frame, not at once.
        Destroy(other.gameObject, 0);
    }
}
