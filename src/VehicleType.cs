/// <summary>
/// Vehicle kinds whose integer values are matched against saved purchased and equipped records.
/// </summary>
public enum VehicleType {
	None			= 0,
	SportsCar		= 1,
	Motorcycle		= 2,
	MonsterTruck	= 3,
	Ambulance		= 4,
	Truck			= 5,
	Tractor			= 6,
	Tank			= 7,
	Bus				= 8,
}
