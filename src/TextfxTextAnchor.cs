/// <summary>
/// Names nine text anchor points: three vertical rows by three horizontal positions.
/// </summary>
public enum TextfxTextAnchor
{
	UpperLeft,
	UpperCenter,
	UpperRight,
	MiddleLeft,
	MiddleCenter,
	MiddleRight,
	LowerLeft,
	LowerCenter,
	LowerRight
}
