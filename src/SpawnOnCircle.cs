/*
 * Spawns amout copies of obj evenly on a circle of radius around the world origin in the XY plane.
 */
using UnityEngine;

public class SpawnOnCircle : MonoBehaviour
{
    public GameObject obj;

    public float radius;
    public float theta = 0;

    public float thetaScale;    //Radian
    public int amout = 20;

    void Start()
    {
        thetaScale = (2.0f * Mathf.PI) / amout;


        for (int i = 0; i < amout; i++)
        {
            
            // Theta advances before use, so the first copy sits one step in, not at angle zero.
            theta += thetaScale;
            float x = radius * Mathf.Cos(theta);
            float y = radius * Mathf.Sin(theta);
            GameObject go = Instantiate(obj);
            go.transform.position = new Vector3(x, y, 0);
        }

    }
    void Update()
    {

    }
}
