using System;

// dotnet run --project example -- Menu: the scripts named are added at start, then one command a line
public static class Program
{
	public static void Main(string[] args)
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		Host host = new Host();
		foreach(string script in args) Console.Write(host.Do("add " + script));
		string line;
		while(!host.Quit && (line = Console.ReadLine()) != null)
		{
			Console.Write(host.Do(line));
		}
	}
}
