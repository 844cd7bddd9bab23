/*
 * Runs the effects pack's demo scripts and checks where each has moved or turned after one frame
 * or one second of play. Demo<T> loads the Menu scene, places a new object and adds the script,
 * and each test sets the script's fields before any time passes.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The effects pack's demo scripts are in no scene: each gets an object of its own.</summary>
public class DemoEffectTests : GameTest
{
    static T Demo<T>(Vector3 position) where T : Component
    {
        Load("Menu");
        var o = new GameObject(typeof(T).Name);
        o.transform.position = position;
        return o.AddComponent<T>();
    }

    [Fact]
    public void RandomDirTurnsWithinItsBounds()
    {
        var demo = Demo<CFX_Demo_RandomDir>(Vector3.zero);
        demo.min = new Vector3(10, 0, 0);
        demo.max = new Vector3(20, 0, 30);
        Frame();
        var angles = demo.transform.eulerAngles;
        Assert.InRange(angles.x, 9.9f, 20.1f);
        Assert.InRange(angles.z, -0.1f, 30.1f);
        Near(0, angles.y);
    }

    [Fact]
    public void TranslateMovesAlongItsTurnedAxis()
    {
        var demo = Demo<CFX_Demo_Translate>(Vector3.zero);
        demo.axis = new Vector3(1, 0, 0);
        Commands.Wait(1);
        double angle = demo.transform.localEulerAngles.z * Math.PI / 180;
        Near(30 * (float)Math.Cos(angle), demo.transform.position.x);
        Near(30 * (float)Math.Sin(angle), demo.transform.position.y);
    }

    [Fact]
    public void RandomDirectionTranslateMovesAndFalls()
    {
        var demo = Demo<CFX_Demo_RandomDirectionTranslate>(Vector3.zero);
        demo.axis = new Vector3(1, 1, 1);
        demo.gravity = true;
        Commands.Wait(1);
        // Taking away Physics.gravity, one second's fall of 9.81 downward, should leave a move 30
        // long with no negative part, as the axis (1, 1, 1) allows.
        var moved = demo.transform.position - Physics.gravity;
        Near(30, moved.magnitude);
        Assert.True(moved.x >= 0 && moved.y >= 0 && moved.z >= 0);
    }

    [Fact]
    public void RotateCameraOrbitsItsCentre()
    {
        var demo = Demo<CFX_Demo_RotateCamera>(new Vector3(12, 0, 0));
        demo.rotationCenter = new GameObject("Centre").transform;
        demo.rotationCenter.position = new Vector3(2, 0, 0);
        Commands.Wait(1);
        // The camera starts 10 units from the centre at (2, 0, 0). After one second the test
        // expects it 30 degrees round, at x = 2 + 8.66 = 10.66 and z = -5.
        Near(2 + 10 * (float)Math.Cos(Math.PI / 6), demo.transform.position.x);
        Near(-10 * (float)Math.Sin(Math.PI / 6), demo.transform.position.z);
    }
}
