using UnityEngine;

public class DeviceInfo : MonoBehaviour
{
    /// <summary>
    /// GUIText comes from the same GameObject and must be present there before the first Update.
    /// </summary>
    GUIText text;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<GUIText>();
    }

    // Update is called once per frame
    void Update()
    {
        // The figures are read every frame, so the text always shows current values.
        int shaderLevel = SystemInfo.graphicsShaderLevel;
        int fillRate = SystemInfo.graphicsPixelFillrate;
        int vRam = SystemInfo.graphicsMemorySize;
        int cpu = SystemInfo.processorCount;

        text.text =string.Format("ShaderLevel: {0}\nFillRate: {1}\nV-Ram: {2}\nCPUs: {3}\n",
            shaderLevel, fillRate, vRam, cpu);
    }
}
