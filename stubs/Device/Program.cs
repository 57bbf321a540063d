// Stand-in for the phone a person holds: `dotnet run --project stubs/Device -- TorriRel|NetworkInfo [--settings file] [--data folder]`, then one command a line on standard input.
using System;
using Device;

var screen = Console.Out;
// The app's own output (Console, Log) goes to standard error, so the screens stay readable.
Console.SetOut(Console.Error);
string app = null, settings = null, data = null;
for (int i = 0; i < args.Length; i++) {
	if (args[i] == "--settings" && i + 1 < args.Length)
		settings = args[++i];
	else if (args[i] == "--data" && i + 1 < args.Length)
		data = args[++i];
	else
		app = args[i];
}
if (app == null) {
	Console.Error.WriteLine("usage: Device TorriRel|NetworkInfo [--settings file] [--data folder]");
	return 2;
}
using (var phone = new Phone()) {
	screen.WriteLine(phone.Start(app, settings, data));
	string line;
	while ((line = Console.ReadLine()) != null) {
		line = line.Trim();
		if (line == "")
			continue;
		if (Console.IsInputRedirected)
			screen.WriteLine("> " + line);
		if (line == "quit")
			break;
		screen.WriteLine(phone.Run(line));
	}
}
return 0;
