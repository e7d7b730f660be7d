/// <summary>
/// Names each sound cue the game can play; None, value zero, is the default.
/// </summary>
public enum AudioName
{
	None,
	Music_Menu,
	ButtonPress,
	Buy,
	CanNotBuy,
	Car_Engine,
	Car_SpeedNormal,
	Car_SpeedUp,
	Car_Brake,
	CarImpact,
	GameOver,
	GetGold,
	GetMagnet,
	OnAccelerateRoad,
	OnDecelerateRoad,
	PassCar,
	ReadyGo,
	UseHide,
	UseDriveFog
}
