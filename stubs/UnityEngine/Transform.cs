// A stand-in for the Unity engine, which is not rebuilt here: the Transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        [NonSerialized]
        private Transform parentTransform;
        [NonSerialized]
        private List<Transform> children = new List<Transform>();

        /// <summary>
        /// Setting the parent keeps the world position, rotation and scale.
        /// </summary>
        public Transform parent { get => parentTransform; set => SetParent(value, true); }
        public Transform root => parentTransform == null ? this : parentTransform.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        internal void SetParent(Transform value, bool keepWorld)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
            if (keepWorld)
            {
                position = worldPosition;
                rotation = worldRotation;
                Vector3 parentScale = value == null ? Vector3.one : value.lossyScale;
                localScale = Divide(worldScale, parentScale);
            }
        }

        public Vector3 position
        {
            // World position scales the local position by the parent's accumulated lossy scale,
            // then rotates it; Unity composes full matrices, so the two differ once a rotated
            // ancestor has non-uniform scale.
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
            set
            {
                if (parentTransform == null)
                    localPosition = value;
                else
                {
                    localPosition = Divide(Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position), parentTransform.lossyScale);
                }
            }
        }

        private static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 right => rotation * new Vector3(1, 0, 0);

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

        /// <summary>
        /// Turns forward toward the point, with up kept upward.
        /// </summary>
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = (worldPosition - position).normalized;
            rotation = Quaternion.Euler(-Mathf.Asin(direction.y) * Mathf.Rad2Deg, Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg, 0);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin;
        public Vector2 anchorMax;
        /// <summary>
        /// Pivot starts at (0, 0) here; a new RectTransform in Unity starts with its pivot at (0.5,
        /// 0.5).
        /// </summary>
        public Vector2 pivot;
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
    }
}
