/*
 * Spawns copies of oriPoint along the edge of a width by height rectangle whose bottom-left corner
 * is oriPoint, going up the left side, right along the top, down the right side and left along the
 * bottom. Points are spaced by the perimeter divided by amoutPoint. currentExtra, written by
 * DrawLine, carries the length left at a corner into the start offset of the next side.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnOnSquare : MonoBehaviour
{
    public Transform oriPoint;

    public float width;
    public float height;

    public int amoutPoint;

    public Edirection direct;
    private float toltalLenght;
    private float currentExtra;
    public enum Edirection
    {
        up, down
    }
    void Start()
    {
        toltalLenght = 2 * width + 2 * height;  //목적지로 다가가는 길이 옆구리 길이는 두번
        // For width 4, height 3 and amoutPoint 7, the perimeter is 14 and distance is 2.
        float distance = toltalLenght / amoutPoint;//목표지점으로 나뉘어서 가는 길이

        List<Vector3> vecPool = new List<Vector3>();
        Vector3 cornerPosition = Vector3.zero;
        Vector3 upPosition = Vector3.zero;
        Vector3 downPositon = Vector3.zero;

        upPosition = (height * Vector3.up) + oriPoint.position;
        // Despite the names, downPositon is the top-right corner and cornerPosition the
        // bottom-right corner.
        downPositon = (width * Vector3.right) + upPosition;
        cornerPosition = (width * Vector3.right) + oriPoint.position;

        vecPool.Add(upPosition);
        vecPool.Add(downPositon);
        vecPool.Add(cornerPosition);

        float LeftRightAmoutPoint = height / distance;
        float UpDowmAmoutPoint = width / distance;

        DrawLine(LeftRightAmoutPoint, Vector3.up, oriPoint.position, distance);
        // With height 3 and distance 2 the last left-side copy sits 2 up, leaving 1 to the corner,
        // so the top side starts 1 unit in.
        currentExtra = height - currentExtra;
        currentExtra = Mathf.Abs(distance - currentExtra);


        upPosition = (Vector3.right * currentExtra) + upPosition;
        UpDowmAmoutPoint = (width - distance) / distance;

        DrawLine(UpDowmAmoutPoint, Vector3.right, upPosition, distance);
        currentExtra = width - currentExtra;
        currentExtra = Mathf.Abs(distance - currentExtra);
        DrawLine(LeftRightAmoutPoint, Vector3.down, downPositon, distance);
        currentExtra = height - currentExtra;

        currentExtra = Mathf.Abs(distance - currentExtra);
        UpDowmAmoutPoint = (width - distance) / distance;

        cornerPosition = (Vector3.left * currentExtra) + cornerPosition;
        DrawLine(UpDowmAmoutPoint, Vector3.left, cornerPosition, distance);

        
    }

    /// <summary>
    /// Each copy sets currentExtra, so after the loop it holds the distance from vecOri to the last
    /// copy placed. The counter steps by one and the offset is distance times the counter.
    /// </summary>
    void DrawLine(float amoutPoint, Vector3 direction, Vector3 vecOri, float distance)
    {
        // A fractional count places its ceiling in copies, the first at vecOri itself; a count of
        // 1.5 gives offsets 0 and 2.
        for (float i = 0; i < amoutPoint; i++)
        {
            Transform temp = Instantiate(oriPoint);
            temp.position = (distance * i) * direction + vecOri;
            currentExtra = Vector3.Distance(vecOri, temp.position);
        }
        print(currentExtra);

    }
   
}
