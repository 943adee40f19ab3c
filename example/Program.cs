// Headless stand-in for the Android host: the commands are read from standard input, one a line.
using Example;

var host = new Host(Console.In, Console.Out);
host.Run();
