// Stand-in for the maker's library Solribex.Mathematics: unit values and geographic positions.
using System;

namespace Solribex.Mathematics.Model
{
    /// <summary>A unit value; the database stores its number.</summary>
    internal interface Quantity
    {
        /// <summary>
        /// Each unit value is a struct wrapping one double in Value. Degrees convert to radians by
        /// multiplying by π/180, and a radian converts implicitly back by multiplying by 180/π, so
        /// 180 degrees gives π. A position holds latitude and longitude in degrees.
        /// </summary>
        double Value { get; }
    }
}

namespace Solribex.Mathematics.Model.Dimensions.Area
{
    public readonly struct Hectare : Quantity
    {
        public Hectare(double value)
        {
            Value = value;
        }

        public double Value { get; }
    }
}

namespace Solribex.Mathematics.Model.Dimensions.Length
{
    public readonly struct Kilometre : Quantity
    {
        public Kilometre(double value)
        {
            Value = value;
        }

        public double Value { get; }
    }

    public readonly struct Metre : Quantity
    {
        public Metre(double value)
        {
            Value = value;
        }

        public double Value { get; }
    }
}

namespace Solribex.Mathematics.Model.Dimensions.Speed
{
    public readonly struct KilometrePerHour : Quantity
    {
        public KilometrePerHour(double value)
        {
            Value = value;
        }

        public double Value { get; }
    }
}

namespace Solribex.Mathematics.Model.Dimensions.Time
{
    public readonly struct Second : Quantity
    {
        public Second(double value)
        {
            Value = value;
        }

        public double Value { get; }
    }
}

namespace Solribex.Mathematics.Model.Dimensions.Temperature
{
    public readonly struct Celsius : Quantity
    {
        public Celsius(double value)
        {
            Value = value;
        }

        public double Value { get; }
    }
}

namespace Solribex.Mathematics.Model.Dimensions.Pressure
{
    public readonly struct Bar : Quantity
    {
        public Bar(double value)
        {
            Value = value;
        }

        public double Value { get; }
    }
}

namespace Solribex.Mathematics.Model.Dimensions.PlaneAngle
{
    public readonly struct ArcDegree : Quantity
    {
        public ArcDegree(double value)
        {
            Value = value;
        }

        public double Value { get; }

        public Radian TotalRadians => new Radian(Value * Math.PI / 180);
    }

    public readonly struct Radian : Quantity
    {
        public Radian(double value)
        {
            Value = value;
        }

        public double Value { get; }

        public static implicit operator ArcDegree(Radian angle) => new ArcDegree(angle.Value * 180 / Math.PI);
    }
}

namespace Solribex.Mathematics.Model.Geographic
{
    using Solribex.Mathematics.Model.Dimensions.PlaneAngle;

    public readonly struct Position2D
    {
        public Position2D(ArcDegree latitude, ArcDegree longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public ArcDegree Latitude { get; }

        public ArcDegree Longitude { get; }
    }
}
