// Stand-in for the Unity engine (not rebuilt): the components and types the scripts in src/ use,
// Animator, AudioSource, ParticleSystem, Rigidbody, the colliders and contacts, the Android bridge
// types and the inspector attributes. Nothing is animated, heard or simulated: each keeps the state
// the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => parameters[name] = value;

        // A trigger stays set, as no animation state here uses it up.
        public void SetTrigger(string name) => parameters[name] = true;
        public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void PlayOneShot(AudioClip clip) => isPlaying = true;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic, useGravity;
        public float maxAngularVelocity = 7;
        public Vector3 velocity;
        public void AddForce(Vector3 force) => velocity += force;
        public void AddTorque(Vector3 torque)
        {
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        // The stand-in's own: the host makes the contact it delivers.
        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }
    }

    public class AndroidJavaObject
    {
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }
}
