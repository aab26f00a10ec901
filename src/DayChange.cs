/*
 * Component whose Start, Update and DayChanging methods all have empty bodies.
 */
using UnityEngine;

public class DayChange : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void DayChanging()
    {
    }
}
