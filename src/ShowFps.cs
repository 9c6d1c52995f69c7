/*
 * Shows frame time and frame rate, refreshed about once a second, in a hidden GUIText object made
 * on the first refresh and destroyed on disable.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class ShowFps : MonoBehaviour
{
    private GUIText gui;
    private float updateInterval;
    private double lastInterval;
    private int frames;
    public ShowFps()
    {
        updateInterval = 1f;
    }
    public virtual void Start()
    {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
    }
    public virtual void OnDisable()
    {
        if (gui)
            UnityEngine.Object.DestroyImmediate(gui.gameObject);
    }
    public virtual void Update()
    {
        frames++;
        float time = Time.realtimeSinceStartup;
        // Frames are counted on every call but reported only once a full interval of real time has
        // passed.
        if (time <= lastInterval + updateInterval) return;


        if (!gui)
        {
            GameObject go = new GameObject("FPS Display", new System.Type[] { typeof(GUIText) });
            go.hideFlags = HideFlags.HideAndDontSave;
            go.transform.position = new Vector3(0f, 0f, 0f);
            gui = go.GetComponent<GUIText>();
            gui.pixelOffset = new Vector2(5, 55);
        }

        // For example, 60 frames over 1.0 s give 60.00FPS and 16.7ms; the Max guards the division
        // when fps is zero.
        float fps = (float)(frames / (time - lastInterval));
        float ms = 1000f / Mathf.Max(fps, 0.00001F);
        gui.text = ms.ToString("f1") + "ms " + fps.ToString("f2") + "FPS";
        frames = 0;
        lastInterval = time;
    }

}
