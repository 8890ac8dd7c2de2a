// Stand-in for Unity's Resources: a prefab path that the host registered comes back with its
// scripts; anything else is a blank placeholder (the art is not here).
using System;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path) { return StandIn.Load(path, typeof(GameObject)); }

        public static T Load<T>(string path) where T : Object { return (T)StandIn.Load(path, typeof(T)); }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            Object[] all = StandIn.LoadAll(path, typeof(T));
            T[] typed = new T[all.Length];
            Array.Copy(all, typed, all.Length);
            return typed;
        }
    }
}
