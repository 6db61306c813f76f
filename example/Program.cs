// The start: the game's two scenes driven from typed commands on standard input, until it ends.
Host host = new Host();
string line;
while ((line = System.Console.ReadLine()) != null) {
	host.Command(line);
}
