using System;
using UnityEngine;
using Xunit;

// The engine's world is one per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the few objects a component needs, as a scene would hold them: prefabs lie under an
/// inactive holder, so that only their copies take part.
/// </summary>
public class Prefabs
{
    public GameObject holder;

    public Prefabs()
    {
        PlayerLoop.Reset();
        holder = new GameObject("Prefabs");
        holder.SetActive(false);
    }

    public GameObject Make(string name, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.parent = holder.transform;
        return go;
    }

    // A shape prefab that knows its number, as the tracks' first shapes do.
    public GameObject Shape(int number)
    {
        GameObject shape = Make("shape" + number, typeof(ShapeScript));
        shape.GetComponent<ShapeScript>().setwhoIAm(number);
        return shape;
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.Frame();
        }
    }
}
