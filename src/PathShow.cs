/*
 * In the editor, draws a line gizmo through this object's child transforms in hierarchy order,
 * connecting each one to the next.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {


    public Transform[] AllPaths;
    public Color Cgizmoz;
    void OnDrawGizmos()
    {
        AllPaths = transform.GetComponentsInChildren<Transform>();
        for (int i = 0; i < AllPaths.Length; i++ )
        {
            // GetComponentsInChildren returns this transform first, so starting at i > 1 begins
            // the line at the first child rather than at the parent.
            if (i > 1 && AllPaths[i] != transform)
            {
                Gizmos.DrawLine(AllPaths[i - 1].position, AllPaths[i].position);
            }
        }
    }
}
