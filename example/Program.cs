// Plays the engine's part for the four scripts in src/, since Unity can't run here: puts the named
// script on a new GameObject, sets its inspector fields from the arguments, sends it Start, runs
// one frame, then prints the position of each copy in the scene and txtDebug's text.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        GameObject host = new GameObject(args.FirstOrDefault());
        Text txtDebug = new Text();
        switch (host.name)
        {
            case "SpawnOnCircle":
                SpawnOnCircle circle = host.AddComponent<SpawnOnCircle>();
                circle.obj = new GameObject("obj");
                circle.radius = float.Parse(args[1]);
                circle.amout = int.Parse(args[2]);
                break;
            case "SpawnOnSquare":
                SpawnOnSquare square = host.AddComponent<SpawnOnSquare>();
                square.oriPoint = new GameObject("oriPoint").transform;
                square.width = float.Parse(args[1]);
                square.height = float.Parse(args[2]);
                square.amoutPoint = int.Parse(args[3]);
                break;
            case "MyStoreClass":
                MyStoreClass store = host.AddComponent<MyStoreClass>();
                store.productId = args.Skip(1).ToArray();
                store.txtDebug = txtDebug;
                break;
            case "MyIAPManager":
                new MyIAPManager().txtDebug = txtDebug;
                break;
            default:
                Console.WriteLine("usage: SpawnOnCircle RADIUS AMOUT | SpawnOnSquare WIDTH HEIGHT AMOUTPOINT | MyStoreClass [ID ...] | MyIAPManager");
                return;
        }

        host.SendMessage("Start");
        Engine.RunFrame();

        foreach (GameObject copy in GameObject.FindObjectsOfType<GameObject>().Where(g => g.name.EndsWith("(Clone)")))
        {
            Console.WriteLine(copy.transform.position);
        }
        if (txtDebug.text != null)
        {
            Console.WriteLine(txtDebug.text);
        }
    }
}
