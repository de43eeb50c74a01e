using ColorPicker;
using System;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;

namespace WindowShades
{
    /// <summary>
    /// A tint held as hue, saturation, value and opacity, each clamped to its range on every write,
    /// including from the constructor.
    /// </summary>
    public class WindowShade : ICloneable
    {
        private double _hue;
        private double _saturation;
        private double _value;
        private double _opacity;

        public double Hue
        {
            get
            {
                return _hue;
            }
            set
            {
                // Out-of-range input is clamped rather than rejected; 400 becomes 360 and -5
                // becomes 0.
                _hue = Math.Max(0d, Math.Min(360d, value));
            }
        }

        public double Saturation
        {
            get
            {
                return _saturation;
            }
            set
            {
                // Saturation is a percentage from 0 to 100, so 150 is stored as 100.
                _saturation = Math.Max(0d, Math.Min(100d, value));
            }
        }

        public double Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = Math.Max(0d, Math.Min(100d, value));
            }
        }

        public double Opacity
        {
            get
            {
                return _opacity;
            }
            set
            {
                // Opacity is kept as a percentage, 0 to 100, not a 0 to 1 fraction.
                _opacity = Math.Max(0d, Math.Min(100d, value));
            }
        }

        public WindowShade()
        {
        }

        public WindowShade(double hue, double saturation, double value, double opacity)
        {
            // Going through the properties makes the constructor clamp too; writing the fields
            // directly would skip that.
            Hue = hue;
            Saturation = saturation;
            Value = value;
            Opacity = opacity;
        }

        #region Equality members

        public static bool operator == (WindowShade a, WindowShade b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Return true if the fields match:
            return a.Hue.Equals(b.Hue)
                && a.Saturation.Equals(b.Saturation)
                && a.Value.Equals(b.Value)
                && a.Opacity.Equals(b.Opacity)
                ;
        }

        public static bool operator != (WindowShade a, WindowShade b)
        {
            return !(a == b);
        }

        public override int GetHashCode()
        {
            // The hash is taken from the four values that Equals compares, so equal shades hash
            // alike.
            return Tuple.Create(Hue, Saturation, Value, Opacity).GetHashCode();
        }

        public override bool Equals(Object obj)
        {
            // If the passed object is null, return False.
            if (obj == null)
            {
                return false;
            }

            // If the passed object is not type of WindowShade, return False.
            WindowShade p = obj as WindowShade;
            if ((object)p == null)
            {
                return false;
            }

            // Return true if the fields match:
            return Hue.Equals(p.Hue)
                && Saturation.Equals(p.Saturation)
                && Value.Equals(p.Value)
                && Opacity.Equals(p.Opacity)
                ;
        }

        public bool Equals(WindowShade p)
        {
            // If the passed object is null, return False.
            if ((object)p == null)
            {
                return false;
            }

            // Return true if the fields match:
            return Hue.Equals(p.Hue)
                && Saturation.Equals(p.Saturation)
                && Value.Equals(p.Value)
                && Opacity.Equals(p.Opacity)
                ;
        }

        #endregion

        public WindowShade Clone()
        {
            // A memberwise copy is a full copy here because every field is a double.
            return (WindowShade)this.MemberwiseClone();
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        public Color ToColor()
        {
            // Saturation and value are scaled from 0 to 100 down to 0 to 1 before conversion;
            // opacity is left out of the colour.
            return ColorUtilities.HSVToColor(_hue, _saturation / 100d, _value / 100d);
        }
    }
}
