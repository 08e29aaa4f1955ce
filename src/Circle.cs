using System;

namespace SoulLinkMap
{
	/// <summary>
	/// 円。GraphicsPropertyDominator.CircleProperty が保持するインスタンスの型で、メンバは使われていない
	/// </summary>
	public class Circle
	{
	}
}
