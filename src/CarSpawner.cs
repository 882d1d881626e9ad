/*
 * Spawns a car from the prefab every timeInterval seconds. Each car gets the Line found on the
 * object named RoadLine, so it can follow that road.
 */
using UnityEngine;

public class CarSpawner : MonoBehaviour
{
    #region Gameobject
    public GameObject carPrefab;
    public float timeInterval;
    #endregion

    #region Messages

    private void Start()
    {
        // The first car appears at once (delay 0), and after that one appears each interval.
        InvokeRepeating("CreateCar", 0, timeInterval);
    }

    #endregion
    #region Private Methods
    private void CreateCar()
    {
        // The road is looked up again for every car, so an object named RoadLine with a Line
        // component must exist.
        Line l = (Line)GameObject.Find("RoadLine").GetComponent(typeof(Line));
        GameObject car = (GameObject)GameObject.Instantiate(carPrefab);
        FollowLine fl = (FollowLine)car.GetComponent(typeof(FollowLine));
        fl.line = l;

    }
    #endregion
}
