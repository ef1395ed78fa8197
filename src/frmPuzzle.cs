/*
 * Builds the game window in code and runs one game at a time. NuevoJuego creates and shuffles a
 * clsTablero, rebuilds the grid of PictureBox cells and starts the clock. Arrow clicks go through
 * Mover, which records a win in the clsClasificacion file and then shows the ranking. Dibujar maps
 * every board value to a bitmap of the current theme, so CambiarTema only has to set the theme and
 * redraw. The constructor must call NuevoJuego before CambiarTema, because Dibujar reads both
 * tablero and celdas.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sliding_Puzzle.Properties;

namespace Sliding_Puzzle
{
    /// <summary>
    /// Main window: menu, board, arrow buttons and status strip.
    /// </summary>
    public class frmPuzzle : Form
    {
        #region Campos
        /// <summary>
        /// Each cell is 64 px square, so a 3x3 board takes 192 px in each direction.
        /// </summary>
        private const int LADO = 64; // cell size
        private readonly Random azar = new Random();
        internal clsTablero tablero;
        internal clsClasificacion clasificacion = new clsClasificacion(clsClasificacion.RutaPorDefecto);
        private enumThemes tema;
        /// <summary>
        /// Starts as an empty 0x0 array, so the first NuevoJuego has nothing to dispose.
        /// </summary>
        internal PictureBox[,] celdas = new PictureBox[0, 0];
        internal MenuStrip menu = new MenuStrip();
        internal ToolStripTextBox txtJugador = new ToolStripTextBox();
        internal StatusStrip estado = new StatusStrip();
        internal ToolStripStatusLabel lblMovimientos = new ToolStripStatusLabel();
        private readonly ToolStripStatusLabel lblTiempo = new ToolStripStatusLabel();
        internal Button btnArriba, btnAbajo, btnIzquierda, btnDerecha;
        private readonly Timer reloj = new Timer();
        private DateTime inicio;
        private TimeSpan tiempo;
        #endregion

        #region Constructor
        public frmPuzzle()
        {
            Text = "Sliding Puzzle";
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            BackgroundImageLayout = ImageLayout.Tile;

            ToolStripMenuItem mnuJuego = new ToolStripMenuItem("Nuevo juego");
            for (int n = 3; n <= 5; n++)
            {
                // Copied per iteration because the for variable is shared; without the copy every
                // handler would see n after the loop ends, which is 6.
                int tamano = n;
                mnuJuego.DropDownItems.Add(n + "x" + n, null, (s, e) => NuevoJuego(tamano));
            }
            ToolStripMenuItem mnuTema = new ToolStripMenuItem("Tema");
            mnuTema.DropDownItems.Add("Zen", null, (s, e) => CambiarTema(enumThemes.Zen));
            mnuTema.DropDownItems.Add("Aluminio", null, (s, e) => CambiarTema(enumThemes.Aluminium));
            txtJugador.Text = Environment.UserName;
            menu.Items.AddRange(new ToolStripItem[] { mnuJuego, mnuTema, new ToolStripMenuItem("Clasificación", null, (s, e) => MostrarClasificacion()), new ToolStripLabel("Jugador:"), txtJugador });
            estado.Items.AddRange(new ToolStripItem[] { lblMovimientos, lblTiempo });

            btnArriba = CrearBoton(Resources.arrow_up, enumDireccion.Arriba);
            btnAbajo = CrearBoton(Resources.arrow_down, enumDireccion.Abajo);
            btnIzquierda = CrearBoton(Resources.arrow_left, enumDireccion.Izquierda);
            btnDerecha = CrearBoton(Resources.arrow_right, enumDireccion.Derecha);
            Controls.Add(menu);
            Controls.Add(estado);
            MainMenuStrip = menu;

            reloj.Interval = 1000;
            // Elapsed time is recomputed from inicio on each tick instead of being summed, so tick
            // delays do not add up.
            reloj.Tick += (s, e) => { tiempo = DateTime.Now - inicio; MostrarEstado(); };
            NuevoJuego(3);
            CambiarTema(enumThemes.Zen);
        }

        private Button CrearBoton(Image imagen, enumDireccion direccion)
        {
            Button boton = new Button { Image = imagen, Size = new Size(40, 40) };
            boton.Click += (s, e) => Mover(direccion);
            Controls.Add(boton);
            return boton;
        }
        #endregion

        #region Juego
        // Shuffled N x N board, cells laid out, clock started
        internal void NuevoJuego(int tamano)
        {
            tablero = new clsTablero(tamano);
            tablero.Barajar(azar);
            // Disposes the previous game's cells before the array is replaced.
            foreach (PictureBox celda in celdas) celda.Dispose(); // also takes it off the form
            celdas = new PictureBox[tamano, tamano];
            int arriba = menu.Height + 10;
            for (int f = 0; f < tamano; f++)
                for (int c = 0; c < tamano; c++)
                {
                    celdas[f, c] = new PictureBox { Bounds = new Rectangle(10 + c * LADO, arriba + f * LADO, LADO, LADO), SizeMode = PictureBoxSizeMode.StretchImage };
                    Controls.Add(celdas[f, c]);
                }
            // Arrow buttons as a cross beside the board
            int x = 20 + tamano * LADO, y = arriba + tamano * LADO / 2 - 20;
            // For a 3x3 board x is 212 and y is arriba + 76, so the 40 px buttons form a cross
            // centred on the board's middle row, up at (252, y - 40).
            btnArriba.Location = new Point(x + 40, y - 40);
            btnIzquierda.Location = new Point(x, y);
            btnDerecha.Location = new Point(x + 80, y);
            btnAbajo.Location = new Point(x + 40, y + 40);
            inicio = DateTime.Now;
            tiempo = TimeSpan.Zero;
            reloj.Start();
            Dibujar();
            // Width is at least 460; for 3x3 the cross needs only x + 130 = 342, so 460 is used.
            // Height is the board plus a 10 px margin and the status strip.
            ClientSize = new Size(Math.Max(x + 130, 460), arriba + tamano * LADO + 10 + estado.Height);
        }

        internal void Mover(enumDireccion direccion)
        {
            // Once solved, every further move is ignored. A move with no tile in that direction
            // leaves the board, the count and the display unchanged.
            if (tablero.Resuelto || !tablero.Mover(direccion)) return;
            // Only the move that completes the board reaches this branch, because afterwards the
            // first check returns early; each win is therefore recorded once.
            if (tablero.Resuelto)
            {
                reloj.Stop();
                tiempo = DateTime.Now - inicio;
                // Stores the board size as "NxN" text, the form Leer sorts on, and the elapsed
                // time as a DateTime counted from MinValue.
                clasificacion.Agregar(new structClasificacion
                {
                    Player = txtJugador.Text,
                    TimeElapsed = DateTime.MinValue.Add(tiempo),
                    BoardSize = tablero.Tamano + "x" + tablero.Tamano,
                    Moves = tablero.Movimientos
                });
            }
            Dibujar();
            // The ranking opens after the redraw, so the finished picture is already on the board
            // behind it.
            if (tablero.Resuelto) MostrarClasificacion();
        }

        // Tile k shows img{k}; the hole imgEmpty, or img{N*N} once solved
        private void Dibujar()
        {
            int n = tablero.Tamano;
            for (int f = 0; f < n; f++)
                for (int c = 0; c < n; c++)
                {
                    int valor = tablero[f, c];
                    // On a solved 3x3 board the hole at (2,2) shows img9 and completes the
                    // picture; while the board is unsolved it shows imgEmpty.
                    celdas[f, c].Image = Imagen(valor != 0 ? "img" + valor : tablero.Resuelto ? "img" + n * n : "imgEmpty");
                }
            MostrarEstado();
        }

        private void MostrarEstado()
        {
            lblMovimientos.Text = "Movimientos: " + tablero.Movimientos;
            // The colons must be escaped in a TimeSpan custom format; hh shows only the hours
            // part, not days.
            lblTiempo.Text = "Tiempo: " + tiempo.ToString(@"hh\:mm\:ss");
        }
        #endregion

        #region Temas y clasificacion
        // The theme's bitmap by name: wood_* for Zen, metal_* for Aluminium
        private Image Imagen(string nombre)
        {
            // The name is built from the theme prefix, for example "wood_img5" or
            // "metal_imgEmpty".
            return (Image)Resources.ResourceManager.GetObject((tema == enumThemes.Zen ? "wood_" : "metal_") + nombre);
        }

        internal void CambiarTema(enumThemes nuevo)
        {
            tema = nuevo;
            // The three backgrounds come from the same theme; the Dibujar call that follows swaps
            // every tile image.
            BackgroundImage = Imagen("TexturaFondo");
            menu.BackgroundImage = Imagen("BackGroundMenu");
            estado.BackgroundImage = Imagen("BackGroundStatus");
            Dibujar();
        }

        // Best first, in a small list window
        internal void MostrarClasificacion()
        {
            ListBox lista = new ListBox { Dock = DockStyle.Fill };
            int posicion = 1;
            // Reads the file again on each call, so a win recorded a moment earlier is listed;
            // position 1 is the best entry in Leer's order.
            foreach (structClasificacion e in clasificacion.Leer())
                lista.Items.Add(posicion++ + ". " + e.Player + "\t" + e.BoardSize + "\t" + e.TimeElapsed.ToString("HH:mm:ss") + "\t" + e.Moves + " movimientos");
            Form ventana = new Form { Text = "Clasificación", Size = new Size(420, 300), StartPosition = FormStartPosition.CenterParent };
            ventana.Controls.Add(lista);
            // Modeless and owned by the main window; each call opens a new window.
            ventana.Show(this);
        }
        #endregion
    }
}
