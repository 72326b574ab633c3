// Starts the slot machine in the example host and turns each typed command into a button press.
using System;

SlotScene scene = new SlotScene ();
Console.WriteLine (SlotScene.Commands);
Console.WriteLine (scene.Screen ());
for (string line; (line = Console.ReadLine ()) != null && line.Trim () != "quit";) {
	Console.WriteLine (scene.Run (line.Trim ()));
}
