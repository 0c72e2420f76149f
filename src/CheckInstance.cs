/*
 * Deactivates the assigned camera's GameObject in Awake; camera must be assigned.
 */
using UnityEngine;

public class CheckInstance : MonoBehaviour
{
    public Camera camera;
    private void Awake()
    {
        camera.gameObject.SetActive(false);
    }

    private void Start()
    {
        
    }

    private void Update()
    {
        
    }
}
