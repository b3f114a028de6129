using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test: the example's scene on a fresh prefs file, repeatable draws, printed output kept.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter Output = new StringWriter();
    protected readonly string Prefs = Path.GetTempFileName();

    protected GameTest()
    {
        Console.SetOut(Output);
        Load();
    }

    public void Dispose() => File.Delete(Prefs);

    /// <summary>A fresh start of the program on the same prefs.</summary>
    protected void Load(int width = 1080, int height = 2340)
    {
        Scene.Load(Prefs, width, height);
        UnityEngine.Random.InitState(7);
    }

    protected static void Run(params string[] commands) => Array.ForEach(commands, Program.Run);

    /// <summary>A scene object by name, active or not.</summary>
    protected static GameObject Obj(string name) => Engine.All().FirstOrDefault(g => g.name == name);

    protected static OrderManage Order => Camera.main.GetComponent<OrderManage>();
    protected static GameOverManager GameOver => Camera.main.GetComponent<GameOverManager>();
    protected static ObstaclesSpawn Obstacles => Obj("Assetspawn").GetComponent<ObstaclesSpawn>();

    /// <summary>Play pressed; the camera reaches the game and the first tutorial's tap is given.</summary>
    protected static void Play() => Run("click MainCamera CameraWorldMenu1", "frames 60", "tap 540 1000");

    /// <summary>
    /// First phase: runs frames, tapping while the next ring is still high so that it meets the ship
    /// of its colour (or, with right false, another one), until done.
    /// </summary>
    protected static void Steer(bool right, Func<bool> done)
    {
        for (int i = 0; i < 5000 && !done(); i++)
        {
            GameObject ring = Engine.All().Where(g => g.tag.StartsWith("Ring") && g.transform.position.y > -3.5f)
                .OrderBy(g => g.transform.position.y).FirstOrDefault();
            int lane = ring == null || ring.transform.position.y < -1.5f ? -1 : Obstacles.GlobalObstaclePos.IndexOf(ring.transform.position.x) + 1;
            bool matches = lane > 0 && Order.Ships[Order.ShipOrder.IndexOf(lane)].GetComponent<FuzeCollision>().RingName == ring.tag;
            if (lane > 0 && matches != right)
            {
                Engine.Touch(540, 1000);
            }
            else
            {
                Engine.Frame();
            }
        }
        Assert.True(done());
    }

    protected static string Text(string name) => Obj(name).GetComponent<UnityEngine.UI.Text>().text;
}
