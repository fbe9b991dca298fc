/// <summary>
/// Lists three skin choices, valued 0, 1 and 2 in declaration order.
/// </summary>
public enum skinselect
{
	SkinA,
	SkinB,
	SkinC
}
