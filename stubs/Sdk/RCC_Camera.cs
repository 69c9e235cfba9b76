// Stands in for the car controller's camera (RCC): the car it follows and how it frames it.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
    public float distance = 6, height = 2, targetFieldOfView = 60, minimumFOV = 40;
}
