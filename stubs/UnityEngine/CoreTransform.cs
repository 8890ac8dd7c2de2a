// Stand-in for Unity's Transform and RectTransform: a hierarchy with local position and scale
// (positions ignore rotation, which the 2D code never sets on a parent).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Transform parentTransform;
        Vector3 local;
        Vector3 scale = new Vector3(1f, 1f, 1f);
        Quaternion localRot = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public Vector3 localPosition
        {
            get { return local; }
            set { local = value; }
        }

        public Vector3 localScale
        {
            get { return scale; }
            set { scale = value; }
        }

        public Vector3 lossyScale
        {
            get
            {
                if (parentTransform == null) return scale;
                Vector3 p = parentTransform.lossyScale;
                return new Vector3(p.x * scale.x, p.y * scale.y, p.z * scale.z);
            }
        }

        public Vector3 position
        {
            get
            {
                if (parentTransform == null) return local;
                Vector3 p = parentTransform.position, s = parentTransform.lossyScale;
                return new Vector3(p.x + s.x * local.x, p.y + s.y * local.y, p.z + s.z * local.z);
            }
            set
            {
                if (parentTransform == null) { local = value; return; }
                Vector3 p = parentTransform.position, s = parentTransform.lossyScale;
                local = new Vector3(Divide(value.x - p.x, s.x), Divide(value.y - p.y, s.y), Divide(value.z - p.z, s.z));
            }
        }

        static float Divide(float a, float b) { return b == 0f ? 0f : a / b; }

        public Quaternion localRotation
        {
            get { return localRot; }
            set { localRot = value; }
        }

        /// <summary>
        /// Gets and sets the local rotation, unlike Unity, whose world rotation also turns with
        /// every parent's.
        /// </summary>
        public Quaternion rotation
        {
            get { return localRot; }
            set { localRot = value; }
        }

        public int childCount { get { return children.Count; } }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            bool wasActive = gameObject.activeInHierarchy;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = p;
            if (p != null) p.children.Add(this);
            // Only the world position is kept; local scale and rotation stay as they were, where
            // Unity also keeps the world rotation and scale.
            if (worldPositionStays) position = world;
            StandIn.ActivationChanged(gameObject, wasActive);
        }

        public Transform GetChild(int index)
        {
            while (gameObject.placeholder && index >= children.Count)
                StandIn.Placeholder(typeof(GameObject), name + " child " + children.Count, this);
            return children[index];
        }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children)
                    if (c.name == part) { next = c; break; }
                if (next == null && t.gameObject.placeholder)
                    next = ((GameObject)StandIn.Placeholder(typeof(GameObject), part, t)).transform;
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        /// <summary>
        /// Moves in world space, where Unity's Translate, given no Space, moves along the object's
        /// own axes.
        /// </summary>
        public void Translate(Vector3 translation) { position = position + translation; }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector2 sizeDelta;

        /// <summary>
        /// Centred as if the pivot sat in the middle, and anchoredPosition above is just the local
        /// position; in Unity rect follows the pivot and anchoredPosition the anchors.
        /// </summary>
        public Rect rect { get { return new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y); } }

        /// <summary>A UI object's RectTransform takes the place of its plain Transform.</summary>
        internal static RectTransform Replace(Transform t)
        {
            RectTransform r = new RectTransform();
            r.go = t.go;
            r.localPosition = t.localPosition;
            r.localScale = t.localScale;
            r.localRotation = t.localRotation;
            r.parentTransform = t.parentTransform;
            if (t.parentTransform != null) t.parentTransform.children[t.parentTransform.children.IndexOf(t)] = r;
            r.children.AddRange(t.children);
            foreach (Transform c in r.children) c.parentTransform = r;
            t.go.components[0] = r;
            t.destroyed = true;
            return r;
        }
    }
}
