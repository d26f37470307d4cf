/*
 * A component with no fields or methods; GamePlay adds it to TrafficHandler.
 */
using UnityEngine;

public class Traffic_Handler : MonoBehaviour
{
}
