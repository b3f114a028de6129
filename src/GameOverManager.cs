/*
 * Holds the GameOverLose flag that the ship, collision and spawner scripts read, and resets a run
 * in Restart.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameOverManager : MonoBehaviour
{
    public bool GameOverLose;
    public List<GameObject> Ships;
// Start is called before the first frame update
void Start()
    {
        GameOverLose = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    /// <summary>
    /// Ships needs four entries. Each ship's Baseposition is moved to y -21.79 before it is hidden,
    /// and Start does not run again, so a re-enabled ship damps up from there. Score and order are
    /// reset on the OrderManage on this object.
    /// </summary>
    public void Restart()
    {
        GameOverLose = false;
        Ships[0].GetComponent<FuzeMouv>().Baseposition = new Vector3(-1.9161f, -21.79f, -0.008673f);
        Ships[1].GetComponent<FuzeMouv>().Baseposition = new Vector3(-0.66189f, -21.79f, -0.008673f);
        Ships[2].GetComponent<FuzeMouv>().Baseposition = new Vector3(0.66189f, -21.79f, -0.008673f);
        Ships[3].GetComponent<FuzeMouv>().Baseposition = new Vector3(1.9361f, -21.79f, -0.008673f);
        Ships[0].SetActive(false);
        Ships[1].SetActive(false);
        Ships[2].SetActive(false);
        Ships[3].SetActive(false);
        GetComponent<OrderManage>().Score = 0;
        GetComponent<OrderManage>().ResetShipOrder();
    }
}
