/*
 * Walks this object through the children of points in order, facing each one, and loops back to
 * the first after the last. current_point counts from 1, so the child index is current_point - 1,
 * and a point counts as reached within 0.1 units.
 */
using UnityEngine;

public class monster_run_menu : MonoBehaviour
{
    public GameObject points;
    int total_points;
    int current_point;
    public float speed;

	void Start () {
        current_point = 1;
        // The child count is read once here, so points added or removed later are not walked.
        total_points = points.transform.childCount;
    }
	
	void Update () {
        if (current_point <= total_points)
        {
            transform.position = Vector3.MoveTowards(transform.position, points.transform.GetChild(current_point-1).transform.position,speed*Time.deltaTime);
            transform.LookAt(points.transform.GetChild(current_point-1).transform);
            if(Vector3.Distance(transform.position,points.transform.GetChild(current_point-1).transform.position) < 0.1f)
            {
                current_point++;
            }
        }            
        else
        {
            // Past the last point, resetting takes one frame during which the object does not
            // move.
            current_point = 1;
        }
    }
}
