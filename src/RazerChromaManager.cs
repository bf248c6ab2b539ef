using ChromaSDK;
using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Holds the result of SDK init in a static flag that every chroma system checks before calling the
/// SDK.
/// </summary>
public class RazerChromaManager : MonoBehaviour
{
    // Flag that shows whether the initialization of the SDK failed or succeeded
    public static bool enableRazerChroma = false;
    
    // Called when the object is created
    void Awake()
    {
        // In a persistent object
        DontDestroyOnLoad(this);

        try 
        {
            // Initialize Chroma
            enableRazerChroma = UnityNativeChromaSDK.Init() == 0;
        }
        catch (System.Exception)
        {
            enableRazerChroma = false;
            return;
        }
    }

    // Called when the object is destroyed
    void OnDestroy()
    {
        // Uninit only when Init succeeded.
        if (enableRazerChroma)
        {
            // Un-initialize Chroma
            UnityNativeChromaSDK.Uninit();
        }
    }
}
