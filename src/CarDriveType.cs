/*
 * Which wheels of a carTestii car are driven and tested for ground contact. NoWheels drives none
 * and counts the car as always grounded.
 */
public enum CarDriveType {
	FrontWheelDrive,
	RearWheelDrive,
	FourWheelDrive,
	NoWheels
}
