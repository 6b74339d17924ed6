// Starts the game on scene 0 and plays the commands of the file named on the command line, or of
// standard input.
using System;
using System.IO;

Host.Start ();
Host.Run (args.Length > 0 ? File.OpenText (args [0]) : Console.In);
