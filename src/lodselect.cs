/// <summary>
/// Auto is -1, so the LOD entries keep values 0, 1 and 2, matching their suffixes.
/// </summary>
public enum lodselect
{
	Auto = -1,
	Lod_0,
	Lod_1,
	Lod_2
}
