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

    // Shape prefabs 1..count handed to a component's fields field1..fieldN.
    public void Shapes(object component, string field, int count)
    {
        for (int i = 1; i <= count; i++)
        {
            component.GetType().GetField(field + i).SetValue(component, Shape(i));
        }
    }

    // A camera tagged MainCamera, orthographic, at the given place and angles.
    public static Camera Camera(Vector3 position, Vector3 angles)
    {
        GameObject go = new GameObject("Main Camera", typeof(Camera));
        go.tag = "MainCamera";
        go.transform.position = position;
        go.transform.eulerAngles = angles;
        return go.GetComponent<Camera>();
    }

    // The pointer onto a point of the world, as the main camera sees it.
    public static void PointAt(Vector3 world)
    {
        Input.mousePosition = UnityEngine.Camera.main.WorldToScreenPoint(world);
    }

    // Presses where the pointer is, drags to a point of the world and lets go.
    public static void Drag(Vector3 to)
    {
        Input.mouseButton = true;
        Frames(2);
        PointAt(to);
        Frames(3);
        Input.mouseButton = false;
        Frames(1);
    }

    // Equal as the engine's == has it.
    public static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(expected == actual, "expected " + expected + ", got " + actual);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.Frame();
        }
    }
}
