/*
 * Drives a real frmPuzzle through its internal fields. Pixel compares images by their top-left
 * pixel, and Hueco finds the hole by scanning the board, returning its column as X and its row as
 * Y. Each form starts from a randomly shuffled 3x3 board, so the tests pick moves and cells
 * relative to the hole rather than fixed positions.
 */
using System.Drawing;
using Xunit;

namespace Sliding_Puzzle.Tests
{
    public class frmPuzzleTests
    {
        private static Color Pixel(Image imagen)
        {
            return ((Bitmap)imagen).GetPixel(0, 0);
        }

        private static Point Hueco(frmPuzzle frm)
        {
            for (int f = 0; f < frm.tablero.Tamano; f++)
                for (int c = 0; c < frm.tablero.Tamano; c++)
                    if (frm.tablero[f, c] == 0) return new Point(c, f);
            // Reached only if no cell holds 0.
            return Point.Empty;
        }

        [Fact]
        public void ArrowButtonMovesTheHoleAndStatusCounts()
        {
            using (frmPuzzle frm = new frmPuzzle())
            {
                frm.Show();
                Point antes = Hueco(frm);
                // From any hole one of Abajo / Arriba is legal
                if (antes.Y > 0) frm.btnAbajo.PerformClick(); else frm.btnArriba.PerformClick();
                Point despues = Hueco(frm);
                Assert.Equal(antes.X, despues.X);
                // The hole moves one row up or down and stays in its column.
                Assert.Equal(1, System.Math.Abs(antes.Y - despues.Y));
                Assert.Equal(Pixel(Properties.Resources.wood_imgEmpty), Pixel(frm.celdas[despues.Y, despues.X].Image));
                // Only the successful click is counted.
                Assert.Equal("Movimientos: 1", frm.lblMovimientos.Text);
            }
        }

        [Fact]
        public void ThemeChangeSwapsTheImages()
        {
            using (frmPuzzle frm = new frmPuzzle())
            {
                Point hueco = Hueco(frm);
                // The cell beside the hole in the same row, one column over, is a tile and not the
                // hole.
                Point otra = new Point(hueco.X == 0 ? 1 : 0, hueco.Y);
                // Switching the theme redraws every cell with metal_ images without changing the
                // board.
                frm.CambiarTema(enumThemes.Aluminium);
                Assert.Equal(Pixel(Properties.Resources.metal_imgEmpty), Pixel(frm.celdas[hueco.Y, hueco.X].Image));
                Assert.Equal(Pixel(Properties.Resources.metal_img1), Pixel(frm.celdas[otra.Y, otra.X].Image));
                Assert.Equal(Pixel(Properties.Resources.metal_TexturaFondo), Pixel(frm.BackgroundImage));
                Assert.Equal(Pixel(Properties.Resources.metal_BackGroundMenu), Pixel(frm.menu.BackgroundImage));
                Assert.Equal(Pixel(Properties.Resources.metal_BackGroundStatus), Pixel(frm.estado.BackgroundImage));
            }
        }

        [Fact]
        public void NewGameGivesABoardOfThatSize()
        {
            using (frmPuzzle frm = new frmPuzzle())
            {
                frm.NuevoJuego(4);
                Assert.Equal(4, frm.tablero.Tamano);
                // Length counts all elements of the 2D array, so 4x4 gives 16 cells.
                Assert.Equal(16, frm.celdas.Length);
                // Barajar leaves a new board unsolved, so a new game never starts won.
                Assert.False(frm.tablero.Resuelto);
            }
        }
    }
}
