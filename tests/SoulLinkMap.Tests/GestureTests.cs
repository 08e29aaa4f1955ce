/*
 * Tests for MouseGesture and for the default mapping from gestures to shortcuts. Each gesture is
 * fed a synthetic point sequence through Start, Moving and End. The settings Interval, Slant,
 * Strict and Duplicate decide which moves are sampled, which directions count and how repeated
 * directions are kept.
 */
using System.Drawing;
using MILELOR.Util.Mouse;
using Xunit;

namespace SoulLinkMap.Tests
{
	public class GestureTests
	{
		static MouseGesture Draw(MouseGesture gesture, params Point[] points)
		{
			gesture.Start();
			foreach (Point p in points) gesture.Moving(p);
			gesture.End();
			return gesture;
		}

		static MouseGesture Tuned(bool slant = false, int strict = 3, bool duplicate = false)
		{
			// Interval 5 lets the 10-pixel steps below be sampled. Strict 3 is the default that
			// the wobble test varies.
			return new MouseGesture { Interval = 5, Slant = slant, Strict = strict, Duplicate = duplicate };
		}

		/// <summary>
		/// Four 10-pixel steps up, then three back down.
		/// </summary>
		static readonly Point[] UpThenDown = { new Point(100, 100), new Point(100, 90), new Point(100, 80), new Point(100, 70),
			new Point(100, 60), new Point(100, 70), new Point(100, 80), new Point(100, 90) };

		[Fact]
		public void StrokesAreRecordedAsArrows()
		{
			MouseGesture gesture = Draw(Tuned(), UpThenDown);
			// End closes the gesture, so it is no longer in progress.
			Assert.False(gesture.InGesture);
			Assert.Equal(new GestureDirectionList(Direction.Top, Direction.Bottom), gesture.Value);
			Assert.Equal("↑↓", gesture.ToString());
		}

		[Fact]
		public void StrictIgnoresShortWobbles()
		{
			// two samples to the right are too few for a strictness of 3
			Point[] wobble = { new Point(0, 100), new Point(0, 90), new Point(0, 80), new Point(0, 70),
				new Point(10, 70), new Point(20, 70), new Point(20, 60), new Point(20, 50), new Point(20, 40) };
			// Strict 3 drops the two-sample run to the right. Without Duplicate, the two up runs
			// on either side of it merge into one arrow.
			Assert.Equal("↑", Draw(Tuned(), wobble).ToString());
			// Strict 1 keeps the short run to the right, giving three arrows. Strict 3 with
			// Duplicate drops it but keeps the two up runs as separate arrows.
			Assert.Equal("↑→↑", Draw(Tuned(strict: 1, duplicate: true), wobble).ToString());
			Assert.Equal("↑↑", Draw(Tuned(duplicate: true), wobble).ToString());
		}

		[Fact]
		public void SlantDecidesWhetherDiagonalsCount()
		{
			Point[] diagonal = { new Point(0, 0), new Point(10, 10), new Point(20, 20), new Point(30, 30) };
			// With Slant, exact 45-degree steps are recorded as one diagonal, shown in brackets.
			Assert.Equal("[→↓]", Draw(Tuned(slant: true), diagonal).ToString());
			// Without Slant, steps of (9,10) are steeper than 45 degrees and count as straight
			// down.
			Assert.Equal(Direction.Bottom, Draw(Tuned(), new Point(0, 0), new Point(9, 10), new Point(18, 20), new Point(27, 30)).Value[0]);
		}

		[Fact]
		public void MovesShorterThanTheIntervalAreNotSampled()
		{
			Point[] small = { new Point(0, 0), new Point(0, -2), new Point(0, -4) };
			// Each 2-pixel step is shorter than Interval 5, so nothing is recorded.
			Assert.Empty(Draw(Tuned(strict: 1), small).Value);
			// With Interval 2 the same steps are sampled and read as up.
			Assert.Equal("↑", Draw(new MouseGesture { Interval = 2 }, small).ToString());
		}
	
		[Fact]
		public void GesturesMapToTheirDefaultShortcuts()
		{
			var settings = new BusinessShortcutKeySettings();
			Assert.Equal(BusinessShortcutKeyType.OV_DO_REFRESH_OVERLOOKITEMPOSITION, settings.FindByMouseGesture(Draw(Tuned(), UpThenDown)));
			// Only the upward half of UpThenDown maps to a different shortcut. A single point
			// records no direction and maps to NONE.
			Assert.Equal(BusinessShortcutKeyType.GO_PARENTNODE, settings.FindByMouseGesture(Draw(Tuned(), UpThenDown[0], UpThenDown[1], UpThenDown[2], UpThenDown[3])));
			Assert.Equal(BusinessShortcutKeyType.NONE, settings.FindByMouseGesture(Draw(Tuned(), new Point(0, 0))));
		}
	}
}
