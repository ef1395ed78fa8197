/*
 * Checks the ranking file on its own and through a won game in the window. Each test instance gets
 * a new GUID-named temp folder holding the file, and Dispose deletes that folder recursively after
 * the test. Directory.Delete throws when the folder does not exist, so a test that never writes
 * the file must create the folder itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Sliding_Puzzle.Tests
{
    public class clsClasificacionTests : IDisposable
    {
        private readonly string ruta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "clasificacion.txt");

        public void Dispose()
        {
            Directory.Delete(Path.GetDirectoryName(ruta), true);
        }

        private static structClasificacion Entrada(string jugador, string tamano, int movimientos, int segundos)
        {
            return new structClasificacion { Player = jugador, BoardSize = tamano, Moves = movimientos, TimeElapsed = DateTime.MinValue.AddSeconds(segundos) };
        }

        [Fact]
        public void WinningInTheWindowRecordsTheEntry()
        {
            using (frmPuzzle frm = new frmPuzzle())
            {
                // Replaced before any move, so the win is written to the temp file and not to the
                // user's real ranking.
                frm.clasificacion = new clsClasificacion(ruta);
                frm.txtJugador.Text = "Ana";
                frm.Show();
                frm.tablero = new clsTablero(3);
                // The solved board counts this move, leaving it one move from solved with
                // Movimientos at 1.
                frm.tablero.Mover(enumDireccion.Abajo); // one move from solved
                // Moving the tile back solves the board at 2 moves and records the entry; the
                // Abajo click that follows is ignored, so there is still one entry and 2 moves.
                frm.btnArriba.PerformClick();
                frm.btnAbajo.PerformClick(); // refused once solved

                structClasificacion entrada = Assert.Single(new clsClasificacion(ruta).Leer());
                Assert.Equal("Ana", entrada.Player);
                Assert.Equal("3x3", entrada.BoardSize);
                Assert.Equal(2, entrada.Moves);
                Assert.Equal(2, frm.tablero.Movimientos);
                // The solved hole at (2,2) shows wood_img9, under the Zen theme the constructor
                // applies; one pixel serves as the image check.
                Assert.Equal(Properties.Resources.wood_img9.GetPixel(0, 0), ((System.Drawing.Bitmap)frm.celdas[2, 2].Image).GetPixel(0, 0));
            }
        }

        [Fact]
        public void SavedEntriesAreReadBackBestFirst()
        {
            clsClasificacion clasificacion = new clsClasificacion(ruta);
            // Expected order: Pau first on 12 moves; Ana and Eva tie on 20 moves and Ana's 75 s
            // beats 90 s; Luis is last despite 5 moves because "4x4" sorts after "3x3".
            clasificacion.Agregar(Entrada("Luis", "4x4", 5, 10));
            clasificacion.Agregar(Entrada("Eva", "3x3", 20, 90));
            clasificacion.Agregar(Entrada("Ana", "3x3", 20, 75));
            clasificacion.Agregar(Entrada("Pau", "3x3", 12, 300));

            List<structClasificacion> leidas = new clsClasificacion(ruta).Leer();
            Assert.Equal(new[] { "Pau", "Ana", "Eva", "Luis" }, leidas.ConvertAll(e => e.Player));
            // 75 seconds go out as 00:01:15 and come back as that time of day.
            Assert.Equal(new TimeSpan(0, 1, 15), leidas[1].TimeElapsed.TimeOfDay);
            Assert.Equal("3x3", leidas[1].BoardSize);
            Assert.Equal(20, leidas[1].Moves);
        }

        [Fact]
        public void MissingFileIsAnEmptyRanking()
        {
            // Needed so Dispose finds the folder to delete, since this test never writes the file.
            Directory.CreateDirectory(Path.GetDirectoryName(ruta));
            Assert.Empty(new clsClasificacion(ruta).Leer());
        }
    }
}
