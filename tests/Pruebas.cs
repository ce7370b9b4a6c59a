/*
 * Runs xUnit checks on the rain scene that Escena.Cargar builds, stepping it frame by frame with
 * Scene.Step and reading results from Scene.objects, where index 0 is the controller. The tests
 * assert on the controller's color, the drops the spawner adds, how those drops fall, and their
 * removal at the floor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// la escena es estática: todas las pruebas van en esta clase, una tras otra
public class Pruebas
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this reload resets the static objects and the
    /// frame counter before each test.
    /// </summary>
    public Pruebas()
    {
        Escena.Cargar();
    }

    static List<GameObject> Gotas() => Scene.objects.FindAll(o => o.GetComponent<Gota>() != null);

    static void Pasos(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Scene.Step();
        }
    }

    [Fact]
    public void ControlVaDelColor1Al2YALos10sAl0()
    {
        Control control = Scene.objects[0].GetComponent<Control>();
        Scene.Step();
        // Color is a struct, so Assert.Equal compares its four floats exactly against one lerp
        // step of 0.03.
        Assert.Equal(Color.Lerp(control.baseDeCol[1], control.baseDeCol[2], 0.03f), control.color);
        // Together with the first step this makes 601 frames, or about 10.02 s, so the next step
        // is past the 10 s mark.
        Pasos(600);
        Color antes = control.color;
        Scene.Step();
        Assert.Equal(Color.Lerp(antes, control.baseDeCol[0], 0.03f), control.color);
    }

    [Fact]
    public void SpawnCreaSeisGotasPorFrame()
    {
        Scene.Step();
        Assert.Equal(6, Gotas().Count);
        foreach (Vector3 p in Gotas().Select(g => g.transform.position))
        {
            Assert.Equal(6f, p.y);
            Assert.InRange(p.x, -7.5f, 7.5f);
            Assert.InRange(p.z, -8f, 7f);
            Assert.Equal(MathF.Round(p.z), p.z);
        }
        Scene.Step();
        Assert.Equal(12, Gotas().Count);
    }

    [Fact]
    public void GotaCaeRectaHastaElFinConElColorDelControl()
    {
        Scene.objects.RemoveAll(o => o.GetComponent<DestruirGotas>() != null); // sin suelo
        Scene.Step();
        List<GameObject> gotas = Gotas();
        Vector3[] antes = gotas.Select(g => g.transform.position).ToArray();
        Scene.Step();
        for (int i = 0; i < 6; i++)
        {
            // Each frame a drop should fall 0.18 plus z/100, checked to four decimals. A drop
            // spawned at z = -8 falls 0.10.
            Assert.Equal(antes[i].y - 0.18f - antes[i].z / 100f, gotas[i].transform.position.y, 4);
            Assert.Equal(Scene.objects[0].GetComponent<Control>().color, gotas[i].GetComponent<SpriteRenderer>().color);
        }
        Pasos(150);
        for (int i = 0; i < 6; i++)
        {
            Assert.Equal(new Vector3(antes[i].x, -5f, antes[i].z), gotas[i].transform.position);
        }
    }

    [Fact]
    public void DestruirGotasQuitaLasGotasQueLleganAlSuelo()
    {
        Scene.Step();
        GameObject gota = Gotas()[0];
        // The floor box spans y = -5 ± 0.5 and a drop's box spans ± 0.1. Overlap therefore holds
        // once y drops below -4.4, and the drop must be gone within that same step.
        while (gota.transform.position.y >= -4.4f) // aún no toca el suelo
        {
            Assert.Contains(gota, Scene.objects);
            Scene.Step();
        }
        Assert.DoesNotContain(gota, Scene.objects);
        Pasos(300);
        Assert.InRange(Gotas().Count, 1, 6 * 106);
    }
}
