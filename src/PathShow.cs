using UnityEngine;

public class PathShow : MonoBehaviour {


    public Transform[] AllPaths;
    public Color Cgizmoz;
    void OnDrawGizmos()
    {
        AllPaths = transform.GetComponentsInChildren<Transform>();
        for (int i = 0; i < AllPaths.Length; i++ )
        {
            if (i > 1 && AllPaths[i] != transform)
            {
                int p = i - 1;              
                Gizmos.DrawLine(AllPaths[p].position, AllPaths[i].position);
            }
        }
    }
}
