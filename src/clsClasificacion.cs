/*
 * Keeps the ranking of won games in a text file. Agregar appends one tab-separated line per win
 * (player, time as HH:mm:ss, board size, moves), creating the folder first. Leer parses every
 * non-empty line back into entries and sorts them. The time is written as clock text and read back
 * by adding it to DateTime.MinValue, so only its time of day carries meaning.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Sliding_Puzzle
{
    /// <summary>
    /// The ranking of won games, one tab-separated line an entry in a text file.
    /// </summary>
    public class clsClasificacion
    {
        #region Campos
        /// <summary>
        /// Sits in a Sliding_Puzzle subfolder of the user's roaming application data folder; the
        /// form uses this path, while the tests pass their own.
        /// </summary>
        public static readonly string RutaPorDefecto = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sliding_Puzzle", "clasificacion.txt");
        private readonly string ruta;
        #endregion

        public clsClasificacion(string ruta)
        {
            this.ruta = ruta;
        }

        #region Fichero
        public void Agregar(structClasificacion entrada)
        {
            // Creates the folder when it is missing, so the first append to a new path succeeds;
            // an existing folder is left as it is.
            Directory.CreateDirectory(Path.GetDirectoryName(ruta));
            File.AppendAllText(ruta, string.Join("\t", entrada.Player, entrada.TimeElapsed.ToString("HH:mm:ss", CultureInfo.InvariantCulture), entrada.BoardSize, entrada.Moves) + Environment.NewLine);
        }

        // Best first: board size, then fewest moves, then shortest time; a missing file is empty
        public List<structClasificacion> Leer()
        {
            if (!File.Exists(ruta)) return new List<structClasificacion>();
            // Ordinal order puts "3x3" before "4x4" before "5x5", so any 3x3 win ranks above any
            // 4x4 one; among 3x3 wins of 20 moves, 75 s comes before 90 s.
            return File.ReadAllLines(ruta)
                .Where(linea => linea.Length > 0)
                .Select(linea => linea.Split('\t'))
                .Select(campos => new structClasificacion
                {
                    Player = campos[0],
                    TimeElapsed = DateTime.MinValue.Add(TimeSpan.Parse(campos[1], CultureInfo.InvariantCulture)),
                    BoardSize = campos[2],
                    Moves = int.Parse(campos[3], CultureInfo.InvariantCulture)
                })
                .OrderBy(e => e.BoardSize, StringComparer.Ordinal)
                .ThenBy(e => e.Moves)
                .ThenBy(e => e.TimeElapsed)
                .ToList();
        }
        #endregion
    }
}
