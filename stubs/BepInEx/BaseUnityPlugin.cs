// Stand-in for the BepInEx plug-in loader, not the loader itself: a plug-in is a MonoBehaviour
// named by its BepInPlugin attribute, and is started when the host adds it to a GameObject.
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
            this.GUID = GUID;
            this.Name = Name;
            this.Version = Version;
        }

        public string GUID { get; private set; }

        public string Name { get; private set; }

        public string Version { get; private set; }
    }
}
