using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.ActiveDemos;
using DevExpress.XtraGrid.Columns;

namespace XtraGrid2WebDemo {
	/// <summary>
	/// The falling-blocks game in the cells of a grid, each cell painted in CustomDrawCell: a piece
	/// falls a row at each tick of the timer, the arrow keys move it (Up turns it), a full row
	/// clears and scores, and the game ends when a new piece cannot enter the board.
	/// </summary>
	public class GridTetris : GridModuleBase {
		const int BoardWidth = 10, BoardHeight = 20;
		// each piece's four cells, x and y a digit each
		static readonly string[] Pieces = { "00102030", "00100111", "00102011", "10200111", "00101121", "00011121", "20011121" };
		static readonly Color[] PieceColors = { Color.Cyan, Color.Yellow, Color.MediumOrchid, Color.LimeGreen, Color.Red, Color.RoyalBlue, Color.Orange };
		// the cells of the board, 0 for empty, else the colour (1 and up) of the piece left there
		readonly int[,] board = new int[BoardHeight, BoardWidth];
		readonly Random random = new Random();
		Point[] piece;
		int pieceColor, pieceX, pieceY, score;
		bool gameOver;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timer;
		private System.Data.DataTable tableBoard;
		private System.Windows.Forms.Panel pnlGame;
		private DevExpress.XtraEditors.SimpleButton btnNewGame;
		private System.Windows.Forms.Label lblScore;
		private DevExpress.Utils.Frames.NotePanel pnlHint;

		public GridTetris() {
			InitializeComponent();
			for(int x = 0; x < BoardWidth; x++) tableBoard.Columns.Add("X" + x, typeof(int));
			for(int y = 0; y < BoardHeight; y++) tableBoard.Rows.Add(tableBoard.NewRow());
			gridControl.DataSource = tableBoard;
			foreach(GridColumn column in gridView.Columns) column.Width = 20;
			pnlHint.Caption = "A grid is a board too: every cell of this one is painted by the CustomDrawCell event. Click the board, then move the falling piece with the Left and Right keys, turn it with Up and drop it with Down. A full row is cleared and scores 100; the game ends when a new piece has no room.";
			NewGame();
		}

		protected override bool IsActionSupported(object actionType) { return false; }

		#region Component Designer generated code
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.tableBoard = new System.Data.DataTable();
			this.pnlGame = new System.Windows.Forms.Panel();
			this.btnNewGame = new DevExpress.XtraEditors.SimpleButton();
			this.lblScore = new System.Windows.Forms.Label();
			this.pnlHint = new DevExpress.Utils.Frames.NotePanel();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			this.panelClient.SuspendLayout();
			this.pnlGame.SuspendLayout();
			this.SuspendLayout();
			// 
			// gridView
			// 
			this.gridView.OptionsView.ColumnAutoWidth = false;
			this.gridView.OptionsView.ShowColumnHeaders = false;
			this.gridView.OptionsView.ShowGroupPanel = false;
			this.gridView.OptionsView.ShowHorzLines = false;
			this.gridView.OptionsView.ShowIndicator = false;
			this.gridView.OptionsView.ShowVertLines = false;
			this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_CustomDrawCell);
			// 
			// timer
			// 
			this.timer.Interval = 500;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// pnlGame
			// 
			this.pnlGame.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.lblScore,
																				  this.btnNewGame});
			this.pnlGame.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlGame.Height = 30;
			// 
			// btnNewGame
			// 
			this.btnNewGame.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnNewGame.Text = "New Game";
			this.btnNewGame.Width = 100;
			this.btnNewGame.Click += new System.EventHandler(this.btnNewGame_Click);
			// 
			// lblScore
			// 
			this.lblScore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblScore.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lblScore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlHint
			// 
			this.pnlHint.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHint.MaxRows = 4;
			// 
			// panelClient
			// 
			this.panelClient.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.pnlGame,
																					  this.pnlHint});
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			this.panelClient.ResumeLayout(false);
			this.pnlGame.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		void NewGame() {
			Array.Clear(board, 0, board.Length);
			score = 0;
			gameOver = false;
			NewPiece();
			timer.Start();
		}

		/// <summary>A piece enters at the top; where it has no room, the game is over.</summary>
		void NewPiece() {
			int index = random.Next(Pieces.Length);
			piece = Enumerable.Range(0, 4).Select(i => new Point(Pieces[index][i * 2] - '0', Pieces[index][i * 2 + 1] - '0')).ToArray();
			pieceColor = index + 1;
			pieceX = 3;
			pieceY = 0;
			if(!Fits(piece, pieceX, pieceY)) {
				gameOver = true;
				timer.Stop();
			}
			lblScore.Text = (gameOver ? "Game over. " : "") + "Score: " + score;
			gridControl.Invalidate();
		}

		bool Fits(Point[] cells, int x, int y) {
			return cells.All(c => x + c.X >= 0 && x + c.X < BoardWidth && y + c.Y >= 0 && y + c.Y < BoardHeight && board[y + c.Y, x + c.X] == 0);
		}

		/// <summary>Puts the piece, in the cells given, where it is moved to, if it fits there.</summary>
		bool Move(Point[] cells, int dx, int dy) {
			if(!Fits(cells, pieceX + dx, pieceY + dy)) return false;
			piece = cells;
			pieceX += dx;
			pieceY += dy;
			gridControl.Invalidate();
			return true;
		}

		/// <summary>The cells turned a quarter clockwise within their box.</summary>
		static Point[] Rotate(Point[] cells) {
			int height = cells.Max(c => c.Y) + 1;
			return cells.Select(c => new Point(height - 1 - c.Y, c.X)).ToArray();
		}

		/// <summary>The piece falls a row; where it cannot, it stays on the board, full rows clear and the next piece enters.</summary>
		void Step() {
			if(gameOver || Move(piece, 0, 1)) return;
			foreach(Point cell in piece) board[pieceY + cell.Y, pieceX + cell.X] = pieceColor;
			for(int y = BoardHeight - 1; y >= 0; y--) {
				if(Enumerable.Range(0, BoardWidth).Any(x => board[y, x] == 0)) continue;
				// The rows above move down one, and the row at the top is new and empty.
				Array.Copy(board, 0, board, BoardWidth, y * BoardWidth);
				Array.Clear(board, 0, BoardWidth);
				score += 100;
				y++;
			}
			NewPiece();
		}

		/// <summary>Left and Right move the piece, Down moves it down a row, Up turns it; false for other keys.</summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			if(gameOver) return base.ProcessCmdKey(ref msg, keyData);
			switch(keyData) {
				case Keys.Left: Move(piece, -1, 0); return true;
				case Keys.Right: Move(piece, 1, 0); return true;
				case Keys.Down: Move(piece, 0, 1); return true;
				case Keys.Up: Move(Rotate(piece), 0, 0); return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>The game pauses while the module is not shown.</summary>
		private void timer_Tick(object sender, System.EventArgs e) {
			if(Visible) Step();
		}

		private void btnNewGame_Click(object sender, System.EventArgs e) { NewGame(); }

		private void gridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
			int x = e.Column.AbsoluteIndex, color = board[e.RowHandle, x];
			if(!gameOver && piece.Contains(new Point(x - pieceX, e.RowHandle - pieceY))) color = pieceColor;
			e.Graphics.FillRectangle(Brushes.Black, e.Bounds);
			if(color > 0) {
				Rectangle cell = Rectangle.Inflate(e.Bounds, -1, -1);
				using(Brush brush = new SolidBrush(PieceColors[color - 1])) e.Graphics.FillRectangle(brush, cell);
				ControlPaint.DrawBorder3D(e.Graphics, cell, Border3DStyle.Raised);
			}
			e.Handled = true;
		}
	}
}
