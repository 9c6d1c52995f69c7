// Stand-in for the Unity engine's Transform: world and local positions with parenting (local
// position is relative to the parent's position), rotation kept as Euler angles, scale, children.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        internal Transform() { }

        public Vector3 localPosition { get; set; }
        public Quaternion rotation { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // World position here adds only the parent's position; Unity's Transform also applies
            // the parent's rotation and scale.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Setting the parent keeps the world position; children follow their parent.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void LookAt(Vector3 target)
        {
            Vector3 d = target - position;
            double yaw = Math.Atan2(d.x, d.z), pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
            rotation = new Quaternion { eulerAngles = Normalized(new Vector3((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0)) };
        }

        /// <summary>
        /// Adds Euler angles directly where Unity composes rotations, so only turns about a single
        /// axis match.
        /// </summary>
        public void Rotate(Vector3 eulers) => rotation = new Quaternion { eulerAngles = Normalized(rotation.eulerAngles + eulers) };

        static Vector3 Normalized(Vector3 e) => new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z));

        static float Wrap(float angle) => (angle % 360 + 360) % 360;
    }
}
