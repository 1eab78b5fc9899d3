using Jalrono.NET;
using Xunit;

namespace Jalrono.Tests
{
	public class CoreTests
	{
		[Fact]
		public void UnitIdRoundTripAndUnknownText()
		{
			foreach (EUnit e in new[] { EUnit.Millimeter, EUnit.Degrees, EUnit.Pixel, EUnit.Lens })
				Assert.Equal(e, Unit.FromID(Unit.ToID(e)));
			Assert.Equal(EUnit.Unknown, Unit.FromID("furlong"));
		}

		[Fact]
		public void RangeConstraintClamps()
		{
			var xRange = new Jalrono.NET.Constraint.Range<double>();
			xRange.SetRange(1.0, 2.0);
			Assert.Equal(2.0, (double)xRange.Clamp(5.0));
			Assert.False(xRange.Valid(0.5));
			Assert.True(xRange.Valid(1.5));
		}
	}
}
