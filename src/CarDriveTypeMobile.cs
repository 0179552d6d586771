/*
 * Which wheels of a carCtrl_mobile car are tested for ground contact. NoWheels tests none, skips
 * the brake reset and counts the car as always grounded.
 */
public enum CarDriveTypeMobile {
	FrontWheelDrive,
	RearWheelDrive,
	FourWheelDrive,
	NoWheels
}
