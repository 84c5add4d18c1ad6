/*
 * Sets the attached Light to range 11 while the left mouse button is held, otherwise to range 0.
 */
using UnityEngine;

public class light : MonoBehaviour
{
    public Light l;

    private void Start()
    {
        l.range = 0;
    }

    private void Update()
    {
        if (Input.GetMouseButton(0))
        {
            l.range = 11;
        }
        else
        {
            l.range = 0;
        }
    }
}
