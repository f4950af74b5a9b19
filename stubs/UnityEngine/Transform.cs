// Stand-in for Unity's Transform: parent and children, local position, rotation and scale, and the
// world values they give.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 scale = Vector3.one;
        [System.NonSerialized] Transform parentTransform;
        [System.NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value, true);
        }

        public Transform root => parentTransform == null ? this : parentTransform.root;
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            if (newParent == parentTransform)
            {
                return;
            }
            Vector3 worldPos = position;
            Quaternion worldRot = rotation;
            Vector3 worldScale = lossyScale;
            if (parentTransform != null)
            {
                gameObject.keptOnLoad = root.gameObject.keptOnLoad;
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            if (worldPositionStays)
            {
                rotation = worldRot;
                Vector3 p = newParent == null ? Vector3.one : newParent.lossyScale;
                scale = new Vector3(p.x != 0 ? worldScale.x / p.x : scale.x, p.y != 0 ? worldScale.y / p.y : scale.y,
                    p.z != 0 ? worldScale.z / p.z : scale.z);
                position = worldPos;
            }
            if (gameObject.activeInHierarchy)
            {
                Engine.AwakeTree(gameObject);
            }
        }

        public Vector3 localPosition
        {
            get => localPos;
            set => localPos = value;
        }

        public Quaternion localRotation
        {
            get => localRot;
            set => localRot = value;
        }

        public Vector3 localScale
        {
            get => scale;
            set => scale = value;
        }

        /// <summary>
        /// This is the plain per-axis product of the scales, whereas Unity's lossyScale is only
        /// approximate under rotated, unevenly scaled parents.
        /// </summary>
        public Vector3 lossyScale => parentTransform == null ? scale : Vector3.Scale(parentTransform.lossyScale, scale);

        public Vector3 position
        {
            get => parentTransform == null ? localPos : parentTransform.TransformPoint(localPos);
            set => localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRot : parentTransform.rotation * localRot;
            set => localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>
        /// This is built from position, rotation and lossyScale, not Unity's full local-to-world
        /// matrix, so under a rotated parent with unequal scale the point can differ from Unity's.
        /// </summary>
        public Vector3 TransformPoint(Vector3 point) => position + rotation * Vector3.Scale(lossyScale, point);

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (point - position);
            Vector3 s = lossyScale;
            return new Vector3(s.x != 0 ? local.x / s.x : 0, s.y != 0 ? local.y / s.y : 0, s.z != 0 ? local.z / s.z : 0);
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

        /// <summary>This object and all below it, depth first.</summary>
        internal IEnumerable<GameObject> Tree()
        {
            yield return gameObject;
            foreach (Transform child in children.ToArray())
            {
                foreach (GameObject go in child.Tree())
                {
                    yield return go;
                }
            }
        }
    }
}
