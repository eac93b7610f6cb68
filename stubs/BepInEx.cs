// Plain stand-in for the BepInEx mod loader: the plugin base class and the attribute that marks a
// plugin. GameHost.Start in Game.cs does the loader's part.
using System;
using UnityEngine;

namespace BepInEx
{
    public abstract class BaseUnityPlugin : MonoBehaviour
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version)
        {
        }
    }
}
