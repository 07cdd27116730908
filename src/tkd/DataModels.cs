/*
 * Defines the protobuf-net contracts for animation and collision data and the helpers around them.
 * Rect.GetCorners turns a stored box into four placed corners, and RectCorners.Intersects runs a
 * separating-axis overlap test on two such corner sets. FileRepository resolves asset names under
 * a normalized base folder, reading text directly and deserializing .bytes files with
 * TkdSerializer. Tracer writes flushed lines to a log file once started, and Version reports the
 * assembly version and a settable bundle version.
 */
using System;
using System.Linq;
using ProtoBuf;

namespace tkd
{
    #region proto models

    [ProtoContract()]
    public class Anim
    {
        public const int LEFT_FOOT = 1;
        public const int RIGHT_FOOT = 2;

        /// <summary>
        /// ProtoMember numbers are the wire field tags, so renumbering a field stops existing data
        /// from reading into it.
        /// </summary>
        [ProtoMember(1)]
        public string name;

        [ProtoMember(2)]
        public AnimFrame[] frames;

        [ProtoMember(3)]
        public int _;

        [ProtoMember(5)]
        public bool defaultCollider;

        /// <summary>
        /// Bit flags tested by the foot-trail properties: bit LEFT_FOOT (1) and bit RIGHT_FOOT (2),
        /// so 3 shows both trails and 2 only the right one.
        /// </summary>
        [ProtoMember(21, IsRequired = false)]
        public int activeFeets;

        [ProtoMember(22, IsRequired = false)]
        public int trailFrameStart;

        [ProtoMember(23, IsRequired = false)]
        public int trailFrameEnd;

        /// <summary>
        /// Index of the first Active frame, e.g. 2 when only frames 2 and 3 are Active; frames must
        /// be non-null. With no Active frame the result is int.MaxValue, which is above
        /// lastActiveFrame's result, so a loop from first to last then runs no times.
        /// </summary>
        public int firstActiveFrame
        {
            get
            {
                for (int i = 0; i < frames.Length; i++)
                {
                    if (frames[i].mode == AnimFrameMode.Active)
                    {
                        return i;
                    }
                }
                return int.MaxValue;
            }
        }

        /// <summary>
        /// Index of the last Active frame. When nothing is found the result is frames.Length, which
        /// is past the end.
        /// </summary>
        public int lastActiveFrame
        {
            get
            {
                for (int i = frames.Length - 1; i >= 0; i--)
                {
                    if (frames[i].mode == AnimFrameMode.Active)
                        return i;
                }
                return frames.Length;
            }
        }

        public bool showLeftFootTrail
        {
            get { return (activeFeets & LEFT_FOOT) == LEFT_FOOT; }
        }

        public bool showRightFootTrail
        {
            get { return (activeFeets & RIGHT_FOOT) == RIGHT_FOOT; }
        }
    }

    [ProtoContract()]
    public struct RectCollider 
    {
        [ProtoMember(1)]
        public Rect rect;

        [ProtoMember(3)]
        public RealNumber rotation;

        [ProtoMember(2)]
        public ColliderType type;

        /// <summary>
        /// Both constructors start with zero rotation; this one always makes a HitBox.
        /// </summary>
        public RectCollider(Real2 center, Real2 size)
        {
            rect.center = center;
            rect.size = size;
            rotation = RealNumber.Zero;
            type = ColliderType.HitBox;
        }

        public RectCollider(Real2 center, Real2 size, ColliderType type)
        {
            rect.center = center;
            rect.size = size;
            rotation = RealNumber.Zero;
            this.type = type;
        }

        /// <summary>
        /// Debug colour per collider type: HitBox green, AttackBox red, Body blue; any other type
        /// throws NotImplementedException.
        /// </summary>
        public UnityEngine.Color color
        {
            get
            {
                switch (type)
                {
                    case ColliderType.HitBox:
                        return new UnityEngine.Color(0, 1, 0);
                    case ColliderType.AttackBox:
                        return new UnityEngine.Color(1, 0, 0);
                    case ColliderType.Body:
                        return new UnityEngine.Color(0, 0, 1);
                    default:
                        throw new NotImplementedException();
                }
            }
        }

    }
    [ProtoContract()]
    public struct Rect
    {
        [ProtoMember(1)]
        public Real2 center;
        [ProtoMember(2)]
        public Real2 size;

        /// <summary>
        /// Builds the corners of a box centred on the origin from size scaled by RealNumber.Half,
        /// rotates each about Z by rotation, then adds center. The flip transform is applied after
        /// center is added but before offset, so it moves the box's center as well as its shape;
        /// offset is added last.
        /// </summary>
        public RectCorners GetCorners(Real2 offset, RealNumber rotation, bool flip)
        {
            RectCorners ret = new RectCorners();

            ret.ul.x = -size.x * RealNumber.Half;
            ret.ul.y = size.y * RealNumber.Half;

            ret.ur.x = size.x * RealNumber.Half;
            ret.ur.y = size.y * RealNumber.Half;

            ret.lr.x = size.x * RealNumber.Half;
            ret.lr.y = -size.y * RealNumber.Half;

            ret.ll.x = -size.x * RealNumber.Half;
            ret.ll.y = -size.y * RealNumber.Half;

            ret.ul = center + (Real2)Matrix3x3.RotateZ(rotation).TransformPoint(ret.ul);
            ret.ur = center + (Real2)Matrix3x3.RotateZ(rotation).TransformPoint(ret.ur);
            ret.ll = center + (Real2)Matrix3x3.RotateZ(rotation).TransformPoint(ret.ll);
            ret.lr = center + (Real2)Matrix3x3.RotateZ(rotation).TransformPoint(ret.lr);

            if (flip)
            {
                ret.ul = Matrix3x3.RotateY(-RealNumber.ONE, 0).TransformPoint(ret.ul);
                ret.ur = Matrix3x3.RotateY(-RealNumber.ONE, 0).TransformPoint(ret.ur);
                ret.ll = Matrix3x3.RotateY(-RealNumber.ONE, 0).TransformPoint(ret.ll);
                ret.lr = Matrix3x3.RotateY(-RealNumber.ONE, 0).TransformPoint(ret.lr);
            }

            ret.ul = offset + ret.ul;
            ret.ur = offset + ret.ur;
            ret.ll = offset + ret.ll;
            ret.lr = offset + ret.lr;

            return ret;
        }
    }

    [ProtoContract()]
    public struct RectCorners
    {
        [ProtoMember(1)]
        public Real2 ul;
        [ProtoMember(2)]
        public Real2 ur;
        [ProtoMember(3)]
        public Real2 ll;
        [ProtoMember(4)]
        public Real2 lr;

        /// <summary>
        /// Tests four axes, two edges of a and two of b, and reports overlap only if the shapes
        /// overlap on every one; each axis is tested only while all earlier ones overlapped, so the
        /// first separating axis ends the work.
        /// </summary>
        public static bool Intersects(RectCorners a, RectCorners b)
        {
            bool axisab = Project(new Real2(a.ur.x - a.ul.x, a.ur.y - a.ul.y), a, b);
            bool axisad = axisab && Project(new Real2(a.ur.x - a.lr.x, a.ur.y - a.lr.y), a, b);
            bool axiscb = axisad && Project(new Real2(b.ul.x - b.ll.x, b.ul.y - b.ll.y), a, b);
            bool axiscd = axiscb && Project(new Real2(b.ul.x - b.ur.x, b.ul.y - b.ur.y), a, b);

            return axisab && axisad && axiscb && axiscd;
        }

        /// <summary>
        /// Reduces each corner to its position along axis and compares the ranges of a and b;
        /// ranges that merely touch count as overlapping because the test is strict, e.g. a over
        /// 0..5 and b over 5..8 overlap.
        /// </summary>
        private static bool Project(Real2 axis, RectCorners a, RectCorners b)
        {
            // Project point on axis by using dot product..

            a.ul = Project(axis, a.ul);
            a.ur = Project(axis, a.ur);
            a.ll = Project(axis, a.ll);
            a.lr = Project(axis, a.lr);

            b.ul = Project(axis, b.ul);
            b.ur = Project(axis, b.ur);
            b.ll = Project(axis, b.ll);
            b.lr = Project(axis, b.lr);

            // Each minimum starts at RealNumber.Max and each maximum at RealNumber.Min, so the
            // first dot product sets both bounds of its range.
            RealNumber min1 = RealNumber.Max;
            RealNumber max1 = RealNumber.Min;
            RealNumber min2 = RealNumber.Max;
            RealNumber max2 = RealNumber.Min;

            RealNumber tmp = Real2.Dot(axis, a.ul);
            min1 = Real.Min(tmp, min1);
            max1 = Real.Max(tmp, max1);
            tmp = Real2.Dot(axis, a.ur);
            min1 = Real.Min(tmp, min1);
            max1 = Real.Max(tmp, max1);
            tmp = Real2.Dot(axis, a.ll);
            min1 = Real.Min(tmp, min1);
            max1 = Real.Max(tmp, max1);
            tmp = Real2.Dot(axis, a.lr);
            min1 = Real.Min(tmp, min1);
            max1 = Real.Max(tmp, max1);
            tmp = Real2.Dot(axis, b.ul);
            min2 = Real.Min(tmp, min2);
            max2 = Real.Max(tmp, max2);
            tmp = Real2.Dot(axis, b.ur);
            min2 = Real.Min(tmp, min2);
            max2 = Real.Max(tmp, max2);
            tmp = Real2.Dot(axis, b.ll);
            min2 = Real.Min(tmp, min2);
            max2 = Real.Max(tmp, max2);
            tmp = Real2.Dot(axis, b.lr);
            min2 = Real.Min(tmp, min2);
            max2 = Real.Max(tmp, max2);

            return !(min2 > max1 || max2 < min1);
        }

        /// <summary>
        /// Vector projection of point onto axis, (point·axis / axis·axis) × axis, computed in
        /// float; a zero-length axis makes n zero, so magnitude becomes infinite or NaN rather than
        /// throwing.
        /// </summary>
        private static Real2 Project(Real2 axis, Real2 point)
        {
            float d = (float)(point.x * axis.x + point.y * axis.y);
            float n = (float)(axis.x * axis.x + axis.y * axis.y);
            float magnitude = d / n;

            return new Real2(magnitude * axis.x, magnitude * axis.y);
        }

    }
    #endregion

    #region class models
    /// <summary>
    /// Loads game assets by name; FileRepository serves them from a folder on disk.
    /// </summary>
    public abstract class Repository
    {
        public abstract string LoadText(string path);
        public abstract Anim LoadAnim(string name);
        public abstract Move LoadMove(string name);

        public abstract Avatar LoadAvatarNew(string name, bool isAiAvatar = false);
    }

    public class FileRepository : Repository
    {
        string basePath = "";

        public FileRepository(string basePath)
        {
            string slashString = System.IO.Path.DirectorySeparatorChar.ToString();
            // Normalizes the folder to the platform separator with exactly one trailing separator,
            // e.g. data/anims/ becomes data\anims\ where the separator is a backslash; names are
            // appended to it as given.
            this.basePath = basePath.Replace("/", slashString).TrimEnd(System.IO.Path.DirectorySeparatorChar) + slashString;
        }

        public override string LoadText(string name)
        {
            return System.IO.File.ReadAllText(basePath + name + ".txt");
        }

        public override Move LoadMove(string name)
        {
            return (Move)LoadData(name, typeof(Move));
        }

        public override Anim LoadAnim(string name)
        {
            return (Anim)LoadData(name, typeof(Anim));
        }

        public override Avatar LoadAvatarNew(string name, bool isAiAvatar = false)
        {
            return (Avatar)LoadData(name, typeof(Avatar));
        }

        /// <summary>
        /// Game data is protobuf in the TkdSerializer format, in basePath + name + ".bytes".
        /// </summary>
        private object LoadData(string name, Type type)
        {
            // The stream is closed whether deserialization returns or throws; callers cast the
            // result, so an object of another type throws at that cast.
            using (var stream = System.IO.File.OpenRead(basePath + name + ".bytes"))
            {
                return new TkdSerializer().Deserialize(stream, null, type);
            }
        }
    }
    #endregion
}

namespace tkd
{
    /// <summary>
    /// Simple file based trace writer
    /// </summary>
    public static class Tracer
    {
        private static System.IO.FileStream fs;
        private static System.IO.StreamWriter sw;

        public static void Start(string filename)
        {
            // FileMode.Create overwrites an existing file; Write does nothing until this has run.
            fs = new System.IO.FileStream(filename, System.IO.FileMode.Create);
            sw = new System.IO.StreamWriter(fs);
        }

        public static void Write(string message)
        {
            if (fs != null)
            {
                // Flushing writer and stream after each line puts it in the file before Write
                // returns.
                sw.WriteLine(message);
                sw.Flush();
                fs.Flush();
            }
        }
    }
}

namespace tkd
{
    using System.Reflection;

    public static class Version
    {
        private static System.Version bundleVersion = null;

        public static System.Version AssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version; }
        }

        public static System.Version BundleVersion
        {
            // Defaults lazily to 1.0 until set, and setting null brings that default back on the
            // next read.
            get
            {
                if (bundleVersion == null)
                    bundleVersion = new System.Version("1.0");
                return bundleVersion;
            }
            set
            {
                bundleVersion = value;
            }
        }
    }
}

namespace tkd
{
    [ProtoContract()]
    public struct Keyframe
    {
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
            this.tangentMode = 0;
        }

        [ProtoMember(1)]
        public float inTangent;
        [ProtoMember(2)]
        public float outTangent;
        [ProtoMember(3)]
        public int tangentMode;

        [ProtoMember(4)]
        public float time;
        [ProtoMember(5)]
        public float value;
    }
}

namespace tkd
{
    [ProtoContract()]
    public struct MoveModifiers
    {
        [ProtoMember(1)]
        public int frames;
        [ProtoMember(2)]
        public int stun;
        [ProtoMember(3)]
        public int pushback;
        [ProtoMember(4)]
        public int stamina;
        [ProtoMember(5)]
        public int power;

        public override string ToString()
        {
            return string.Format("[MoveModifiers: frames={0} stun={1} push={2} stamina={3}]", frames, stun, pushback, stamina);
        }
    }
}
