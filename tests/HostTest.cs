using UnityEngine;
using Xunit;

// The engine stand-in is global state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, a fresh clock and no saved values.</summary>
public abstract class HostTest
{
    protected HostTest()
    {
        Host.Clear();
        PlayerPrefs.DeleteAll();
        AudioListener.volume = 1;
    }
}
