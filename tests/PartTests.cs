/*
 * Tests single components after Engine.Reset, each on a bare GameObject that carries only the
 * component under test: the minimap radius and arrow, mouse dragging, the suspension, the
 * level-unlock and data-wipe helpers, the Vortex effect and the running-time counter with its
 * timed ad.
 */
using System.Reflection;
using Android;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class PartTests
{
    [Fact]
    public void TheMinimapTakesItsRadiusFromTheShorterSideAndTurnsItsArrow()
    {
        Engine.Reset();
        var map = new GameObject("MiniMap", typeof(RectTransform), typeof(Image), typeof(InnerMap));
        var rect = (RectTransform)map.transform;
        rect.sizeDelta = new Vector2(200, 120);
        // The radius is half the shorter side: 200 by 120 gives 60, and 90 by 120 gives 45.
        Assert.Equal(60, map.GetComponent<InnerMap>().getMapRadius());
        rect.sizeDelta = new Vector2(90, 120);
        Assert.Equal(45, map.GetComponent<InnerMap>().getMapRadius());
        var arrow = new GameObject("MapArrow", typeof(RectTransform), typeof(MapArrow)).GetComponent<MapArrow>();
        var turn = new Quaternion(0, 0, 0.6f, 0.8f);
        // The arrow takes the given quaternion as its rotation unchanged.
        arrow.rotate(turn);
        Assert.Equal(turn, arrow.transform.rotation);
        var markers = new GameObject("MarkerGroup", typeof(RectTransform), typeof(MarkerGroup)).GetComponent<MarkerGroup>();
        // MarkerGroupRect is the group's own RectTransform.
        Assert.Same(markers.transform, markers.MarkerGroupRect);
    }

    [Fact]
    public void ADraggedObjectFollowsTheMouseAndStopsAfter()
    {
        Engine.Reset();
        var map = new GameObject("MiniMap", typeof(MouseDrag));
        // A drag moves the object by the mouse offset. Moving the mouse after the drag leaves it
        // in place, and with timeScale 0 a drag still applies: (40, -20) plus (-10, 30) gives (30,
        // 10).
        Engine.Drag(map, 40, -20);
        Assert.Equal(new Vector3(40, -20, 0), map.transform.position);
        Input.mousePosition = new Vector3(100, 100, 0);
        Engine.Run(0.1f);
        Assert.Equal(new Vector3(40, -20, 0), map.transform.position);
        Time.timeScale = 0;
        Engine.Drag(map, -10, 30);
        Assert.Equal(new Vector3(30, 10, 0), map.transform.position);
    }

    [Fact]
    public void SuspensionStaysAboveItsWheel()
    {
        Engine.Reset();
        var truck = new GameObject("p1");
        var wheel = new GameObject("Wheel");
        wheel.transform.parent = truck.transform;
        wheel.transform.localPosition = new Vector3(1, 0.5f, 2);
        var body = new GameObject("Body");
        body.transform.parent = truck.transform;
        body.transform.localPosition = new Vector3(3, 0, 4);
        body.AddComponent<CymeVoeSuspension>().wheel = wheel;
        Engine.Frame();
        // The body rises to y 0.82 over the wheel's 0.5, while its x and z stay at 3 and 4.
        Assert.Equal(0.82f, body.transform.localPosition.y, 4);
        Assert.Equal(3, body.transform.localPosition.x);
        Assert.Equal(4, body.transform.localPosition.z);
    }

    [Fact]
    public void GetAllLevelUnlocksEveryLevelAndClearDataDeletesEveryKey()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        new GameObject("Cheat").AddComponent<_GetAllLevel>();
        Engine.Frame();
        // The product is 1 only when both levelTwo and levelTen are 1.
        Assert.Equal(1, PlayerPrefs.GetInt("levelTwo") * PlayerPrefs.GetInt("levelTen"));
        new GameObject("Clear").AddComponent<DeleteAllPlayerPrefs>().DeleteAllData();
        Assert.False(PlayerPrefs.HasKey("levelTwo"));
    }

    [Fact]
    public void VortexHandsItsAngleCentreRadiusAndSourceToTheDistortion()
    {
        Engine.Reset();
        var vortex = new GameObject("Camera").AddComponent<Vortex>();
        vortex.angle = 30;
        vortex.center = new Vector2(0.2f, 0.7f);
        vortex.radius = new Vector2(0.3f, 0.4f);
        RenderTexture source = new RenderTexture(), target = new RenderTexture();
        // OnRenderImage is non-public, so it is invoked through reflection with the source and
        // target textures.
        typeof(Vortex).GetMethod("OnRenderImage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vortex, new object[] { source, target });
        Assert.Same(source, target.source);
        Assert.Equal(30, target.material.GetFloat("_Angle"));
        // The centre and radius are packed into one Vector4 as (cx, cy, rx, ry).
        Assert.Equal(new Vector4(0.2f, 0.7f, 0.3f, 0.4f), target.material.GetVector("_CenterRadius"));
    }

    [Fact]
    public void RunningTimeCountsLogsOnTAndPlaysAnAdEveryThirtySeconds()
    {
        Game.Menus();
        var timer = Game.Get<GameTimeController>("GameTimeController");
        double before = GameTimeController._Time;
        Engine.Run(1);
        // _Time grows by the elapsed 1 s, compared to three decimals.
        Assert.Equal(before + 1, GameTimeController._Time, 3);
        Engine.PressKey(KeyCode.T);
        // Pressing T makes the next frame log the running-time line.
        Assert.Contains("运行时间：", Game.Log(Engine.Frame));
        int ads = Game.Calls("PlayAd");
        // The coroutine is started directly. No ad plays by 29 s, and one plays by 31 s.
        timer.StartCoroutine(timer.EveryAdTime30s());
        Engine.Run(29);
        Assert.Equal(ads, Game.Calls("PlayAd"));
        Engine.Run(2);
        Assert.Equal(ads + 1, Game.Calls("PlayAd"));
    }
}
