/*
 * Holds the SubScene list and exposes the most recently awakened instance through Singleton.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RALNEVAN.SandboxMegaSystem
{
    public class SubSceneHandler : MonoBehaviour
    {
        public List<SubScene> subSceneList = new List<SubScene>();
        public static SubSceneHandler Singleton = null;

        private void Awake()
        {
            Singleton = this;
        }
    }
}
