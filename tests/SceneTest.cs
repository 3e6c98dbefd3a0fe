using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time and each starts a new one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        Engine.Reset();
        Unibiller.Reset();
        Console.SetOut(output);
    }

    public void Dispose() { Console.SetOut(console); }

    protected string Log { get { return output.ToString(); } }

    protected static T Add<T>(string name = "Object") where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    protected static SDKManager NewManager() { return Add<SDKManager>("SDKManager"); }

    protected class Target : SDKComponent
    {
        public int bought, refreshed;
        public override void BuySucceeded() { bought++; }
        public override void FreashData() { refreshed++; }
    }
}
