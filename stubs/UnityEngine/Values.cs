// Stand-in for the Unity engine, written for this project: vectors, colours, gradients and Mathf,
// only as far as the scripts, the example and the tests use them.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        /** True when the two are nearly equal, so that positions reached by other sums still match. */
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return d.x * d.x + d.y * d.y + d.z * d.z < 1e-9f;
        }

        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public override bool Equals(object other) => other is Vector3 v && this == v;

        public override int GetHashCode() => (x, y, z).GetHashCode();

        /** Moves towards the target as a critically damped spring; a smoothing time of 0 lands on it. */
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            // A smoothing time of 0 or less lands on the target at once, and the decay is an exact
            // exponential with no speed limit; Unity clamps the time to a small minimum,
            // approximates the exponential and stops overshoot past the target.
            if (smoothTime <= 0)
            {
                currentVelocity = new Vector3();
                return target;
            }
            float omega = 2 / smoothTime;
            float decay = (float)Math.Exp(-omega * Time.deltaTime);
            Vector3 offset = current - target;
            Vector3 step = (currentVelocity + offset * omega) * Time.deltaTime;
            currentVelocity = (currentVelocity - step * omega) * decay;
            return target + (offset + step) * decay;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time)
        {
            color = col;
            this.time = time;
        }
    }

    public class Gradient
    {
        public GradientColorKey[] colorKeys = new GradientColorKey[0];

        /** The colour at this time, linear between the keys around it (keys in time order). */
        public Color Evaluate(float time)
        {
            for (int i = 1; i < colorKeys.Length; i++)
            {
                GradientColorKey from = colorKeys[i - 1];
                GradientColorKey to = colorKeys[i];
                if (time <= to.time)
                {
                    // Alpha is blended from the colour keys; Unity takes it from separate alpha
                    // keys.
                    float t = Math.Clamp((time - from.time) / (to.time - from.time), 0, 1);
                    return new Color(from.color.r + (to.color.r - from.color.r) * t, from.color.g + (to.color.g - from.color.g) * t,
                        from.color.b + (to.color.b - from.color.b) * t, from.color.a + (to.color.a - from.color.a) * t);
                }
            }
            return colorKeys[colorKeys.Length - 1].color;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);

        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);

        public static int Min(int a, int b) => Math.Min(a, b);
    }
}
