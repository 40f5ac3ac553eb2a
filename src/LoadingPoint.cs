using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadingPoint : MonoBehaviour
{
    public static LoadingPoint Inter;
    static int OpenCount = 0;
    public bool IsOnGetPoints
    {
        get
        {
            return isOnGetPoints;
        }

        set
        {
            // By name, so that the stop reaches the running recorder rather than a new one, and a
            // recorder that is running gives way to the new one.
            if (value)
            {
                StopCoroutine("StartGetPoint");
                StartCoroutine("StartGetPoint");
            }
            else
            {
                StopCoroutine("StartGetPoint");
            }
            isOnGetPoints = value;
        }
    }

    static List<Vector3> Points = new List<Vector3>();
    static List<Quaternion> Rotation = new List<Quaternion>();

    bool isOnGetPoints;
    void Start()
    {
        Inter = this;
        OpenCount++;
        print(OpenCount);
        // The recorded points belong to this level's truck only.
        Points.Clear();
        Rotation.Clear();
        IsOnGetPoints = true;
    }
    public void ReviveGame()
    {
        // With no point recorded yet, the truck is revived where it is.
        if (Points.Count > 0)
        {
            transform.position = Points[0];
            transform.rotation = Rotation[0];
        }
        Time.timeScale = 1;
        IsOnGetPoints = true;
        GetComponent<Rigidbody>().isKinematic = false;
        GetComponent<Rigidbody>().velocity = Vector3.zero;
    }
    IEnumerator StartGetPoint()
    {
        yield return new WaitForSeconds(15f);
        while (IsOnGetPoints)
        {
            GetPoint(transform);
            yield return new WaitForSeconds(1f);
        }
    }
    public static void GetPoint(Transform tr)
    {
        if (Points.Count < 5)
        {
            Points.Add(tr.position);
            Rotation.Add(tr.rotation);
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                if (i < 4)
                {
                    Points[i] = Points[i + 1];
                    Rotation[i] = Rotation[i + 1];
                }
                else if (i == 4)
                {
                    Points[i] = tr.position;
                    Rotation[i] = tr.rotation;
                }
            }
        }
    }
}
