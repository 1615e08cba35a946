namespace Zombies.Game.PlayerEntity
{
	/// <summary>
	/// Defines the different weapon states
	/// </summary>
	enum WeaponState
	{
		Rifle,
		Shotgun,
		Machinegun,
		Flamethrower,
		Pistol
	}
}
