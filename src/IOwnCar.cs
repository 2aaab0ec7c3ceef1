/// <summary>
/// Marker type for GarageManager's listeners; it declares no members.
/// </summary>
public interface IOwnCar
{
}
