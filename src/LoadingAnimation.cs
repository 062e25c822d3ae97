/*
 * A component whose Start and Update have empty bodies.
 */
using UnityEngine;

public class LoadingAnimation : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
