/// <summary>
/// The kind of ship that sets off a Region.
/// </summary>
public enum RegionType {
	smallship,
	mothership,
	all
}
