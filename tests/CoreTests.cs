/*
 * Checks that unit IDs and names convert back to the same enum value and that unknown ID text maps
 * to EUnit.Unknown.
 */
using Jalrono.NET;
using Xunit;

namespace Jalrono.Tests
{
	public class CoreTests
	{
		[Fact]
		public void UnitIdAndNameRoundTripAndUnknownText()
		{
			foreach (EUnit e in new[] { EUnit.Millimeter, EUnit.Degrees, EUnit.Pixel, EUnit.Lens })
				Assert.Equal(e, Unit.FromID(Unit.ToID(e)));
			Assert.Equal(EUnit.Unknown, Unit.FromID("furlong"));
			Assert.Equal(EUnit.None, Unit.FromName(Unit.ToName(EUnit.None)));
		}
	}
}
