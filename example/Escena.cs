using System;
using System.Collections.Generic;
using UnityEngine;

// hace el papel del editor: crea en código la escena de la lluvia y corre sus frames
public static class Escena
{
    // vacía la escena y crea el controlador, el fin, el suelo, el prefab de la gota y el spawn
    public static void Cargar()
    {
        Scene.objects.Clear();
        Scene.frame = 0;
        GameObject controlador = Nuevo(0);
        controlador.tag = "GameController";
        controlador.AddComponent<Control>().baseDeCol = new List<Color> { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1) };
        GameObject fin = Nuevo(-5);
        GameObject suelo = Nuevo(-5);
        suelo.AddComponent<BoxCollider>().size = new Vector3(16, 1, 17);
        suelo.AddComponent<DestruirGotas>();
        GameObject gota = new GameObject(); // fuera de la escena
        gota.AddComponent<SpriteRenderer>();
        gota.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
        gota.AddComponent<Gota>().fin = fin;
        Nuevo(6).AddComponent<Spawn>().gota = gota;
    }

    static GameObject Nuevo(float y)
    {
        GameObject objeto = new GameObject();
        objeto.transform.position = new Vector3(0, y, 0);
        Scene.objects.Add(objeto);
        return objeto;
    }

    // 25 s de juego; cada 2.5 s el tiempo, las gotas, el color del control y el de una gota
    static void Main()
    {
        Cargar();
        Control control = Scene.objects[0].GetComponent<Control>();
        for (int i = 1; i <= 1500; i++)
        {
            Scene.Step();
            if (i % 150 == 0)
            {
                List<GameObject> gotas = Scene.objects.FindAll(o => o.GetComponent<Gota>() != null);
                Console.WriteLine($"t={Scene.time:F1}s gotas={gotas.Count} control={control.color} gota={gotas[0].GetComponent<SpriteRenderer>().color} y={gotas[0].transform.position.y:F2}");
            }
        }
    }
}
