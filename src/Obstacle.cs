using UnityEngine;

/// <summary>
/// Has no behaviour; player recognises obstacles by object name, not by this component.
/// </summary>
public class Obstacle : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
