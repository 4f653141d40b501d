using UnityEngine;

/// <summary>
/// Chooses the vehicle to drive; TaskHandler sends SelectingVehicle for free mode.
/// </summary>
public class RCCCarChange : MonoBehaviour
{
    public GameObject[] Vehicles;

    public void SelectingVehicle(int index)
    {
        for (int i = 0; i < Vehicles.Length; i++)
        {
            Vehicles[i].SetActive(i == index);
        }
    }
}
