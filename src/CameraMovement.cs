/*
 * Eases the camera toward one of four preset positions chosen by LevelCam, which the public menu
 * methods set. Each frame it also picks an orthographic size from the screen's height-to-width
 * ratio.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    private Vector3 velocity = Vector3.zero;
    
    public Vector3 SettingsPos;
    public Vector3 Menu2Pos;
    public Vector3 Menu1Pos;
    public Vector3 MainMenuPos;
    /// <summary>
    /// 0 is the main menu, 1 and 2 the world menus and 3 settings; any other value leaves the
    /// position unchanged.
    /// </summary>
    public int LevelCam;
    public float MovSpeed = 1;

    private void Start()
    {
        
    }

    private void Update()
    {
        if (LevelCam==3)
        {
            // The smoothing time is the frame time multiplied by MovSpeed, so a larger MovSpeed
            // gives a slower approach.
            transform.position =
                Vector3.SmoothDamp(transform.position, SettingsPos, ref velocity, Time.deltaTime * MovSpeed);
        }

        if (LevelCam==2)
        {
            transform.position =
                Vector3.SmoothDamp(transform.position, Menu2Pos, ref velocity, Time.deltaTime * MovSpeed);
        }

        if (LevelCam==1)
        {
            transform.position =
                Vector3.SmoothDamp(transform.position, Menu1Pos, ref velocity, Time.deltaTime * MovSpeed);
        }
                
        if (LevelCam==0)
        { 
            transform.position =
                Vector3.SmoothDamp(transform.position, MainMenuPos, ref velocity, Time.deltaTime * MovSpeed);
        }


        float Ratio = (Screen.height*1f) / (Screen.width*1f);
        float CamSpeed = 0f;

        // A 2340 by 1080 screen gives a ratio of 2.17 and takes this branch, while a 1920 by 1080
        // screen gives 1.78 and gets size 5.
        if (Ratio >= 2.1f)
        {
            // Score comes from an OrderManage component that must sit on this same object; from a
            // score of 30 on, the view eases out toward 5.98.
            if (GetComponent<OrderManage>().Score >= 30)
            {
                Camera.main.orthographicSize = Mathf.SmoothDamp(Camera.main.orthographicSize, 5.98f , ref CamSpeed, 0.8f*Time.deltaTime);    
            }
            else
            {
                Camera.main.orthographicSize = 5.48f;
            }
            
        }
            
        else if (Ratio >= 2f  && Ratio < 2.1f)
        {
            Camera.main.orthographicSize = 5.48f;
        }
            
        else if(Ratio<2)
        {
            Camera.main.orthographicSize = 5f;
        }
            
            

    }

    public void CameraMainMenu()
    {
        LevelCam = 0;
    }

   

    public void CameraWorldMenu1()
    {
        LevelCam = 1;
    }

    public void CameraWorldMenu2()
    {
        LevelCam = 2;
    }

    public void CameraWorldSettings()
    {
        LevelCam = 3;
    }
}
