/*
 * Makes its collider a trigger on Awake so that while the player stands inside it the camera is
 * pointed at pointOfInterest, and the camera's default target returns once the player leaves.
 */
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
public class PointOfInterest : MonoBehaviour 
{
    public Transform pointOfInterest;
    
    void Awake()
    {
        collider2D.isTrigger = true;
    }
    
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.CompareTag("Player"))
        {
            CameraController.Instance.SetTarget(pointOfInterest);
        }
    }
    
    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject.CompareTag("Player"))
        {
            CameraController.Instance.ResetTarget();
        }
    }
}
