// Stand-in for the car physics asset's controller: the scripts only turn it on and off.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour { }
