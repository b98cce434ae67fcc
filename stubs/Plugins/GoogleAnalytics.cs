// Stands in for the analytics service: a view sent is printed; nothing leaves the machine.
using System;

public enum GameAnalytics_Views { SplashScreen, Main_Menu, VehicleSelectionScreen, LevelSelection, GamePlay }

public class GoogleAnalytics {

	public static GoogleAnalytics instance = new GoogleAnalytics();

	public void SendlogForView(GameAnalytics_Views view){
		Console.WriteLine("[analytics] view " + view);
	}
}
