/*
 * Exposes the guiSkin of the most recently awakened MyGuiManager through the static GetSkin, which
 * needs an instance to have woken first.
 */
using UnityEngine;

public class MyGuiManager : MonoBehaviour
{
    public GUISkin guiSkin;

    private static MyGuiManager instance;



    void Awake()
    {
        instance = this;
    }



    public static GUISkin GetSkin()
    {
        return instance.guiSkin;

    }
}
