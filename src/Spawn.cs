using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spawn : MonoBehaviour
{
    //las corrutinas son e  un espacio espera en el cual activaran las funciones con acciones que no queremos se ejecuten tan rápido 
    // el spawn sera la posicin en la cual se instanciaran las gotas
    public GameObject gota;
    private Vector3 spawn;
    // Start is called before the first frame update
    void Start()
    {
       
        StartCoroutine(Lluvia(6));
        
            
        

    }
    // Update is called once per frame
    void Update()
    {   
    }

    // la lluvia instancia GPS gotas en posiciones random en cada espera, sin parar
    IEnumerator Lluvia(int GPS)
    {
        while (true)
        {
            for (int i = 0; i < GPS; i++)
            {
                // The int overload excludes the max, so z is -8 to 7.
                int rngZ = Random.Range(-8, 8);// este rango del Z se instanciara con un valor random
                GameObject Gota_Instanciada = Instantiate(gota);//indica lo que será lo de arriba el rango 
                spawn = new Vector3(Random.Range(-7.5f, 7.5f), transform.position.y, rngZ);
                Gota_Instanciada.transform.position = spawn;
            }
            // The wait is shorter than a frame, so in practice it yields about one frame: 6 drops
            // every frame at the spawner's height.
            yield return new WaitForSeconds(0.003f);
        }
    }
}
