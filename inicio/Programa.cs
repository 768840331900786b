using System;

// The start: dotnet run --project inicio -- [NivelTest|Nivel4|Nivel5|Nivel6] [EN|ES] < commands.txt
Escena.crea (args.Length > 0 ? args [0] : "Nivel4", args.Length > 1 ? args [1] : "EN");
string linea;
while ((linea = Console.ReadLine ()) != null) {
	Escena.ejecuta (linea, Console.Out);
}
