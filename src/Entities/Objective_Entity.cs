/*
 * Shows a map entity as a small user-painted box that can be dragged around inside its parent
 * form. The constructor hooks the control's mouse events to the form's handlers, and the control
 * also handles them itself. A left-button press records the grab point. Each later move shifts the
 * box by the cursor's offset, clamped at the top and left edges, and then gives the parent form
 * the entity and its previous location. Objective adds a boundary name, a description and a list
 * of item names, and ExtractionZone shows its type label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NMRObjective.Entities
{
	public partial class VMFEntity : UserControl
	{
		private string m_szName;
		/// <summary>
		/// Cursor position inside the control, in client coordinates, at the moment the left button
		/// went down.
		/// </summary>
		private int m_iStartDragX;
		private int m_iStartDragY;

		private int entityId;
		private bool m_bSelected;
		private bool m_bIsDragging;

		private ObjectiveForm m_Parent;

		public VMFEntity(ObjectiveForm form)
		{
			m_bSelected = false;
			m_Parent = form;

			InitializeComponent();

			// User painting lets OnPaint draw the selection border.
			this.SetStyle(ControlStyles.UserPaint, true);
			
			// Setup the mouse events for the form
			this.MouseDown += new MouseEventHandler(form.Objective_MouseDown);
			this.MouseUp += new MouseEventHandler(form.Objective_MouseUp);
			this.MouseMove += new MouseEventHandler(form.Objective_MouseMove);
		}

		/// <summary>
		/// The border is orange-red when the entity is selected and the control-text colour
		/// otherwise.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Draw a border for selected controls
			ControlPaint.DrawBorder(e.Graphics, ClientRectangle, (m_bSelected ? Color.OrangeRed : SystemColors.ControlText), ButtonBorderStyle.Solid);

			base.OnPaint(e);          
		}

		public void setPosition(int x, int y)
		{
			Location = new Point(x, y);
		}

		public void setPosition(Point pos)
		{
			Location = pos;
		}

		public Point getPosition()
		{
			return Location;
		}

		public int getEntityId()
		{
			return entityId;
		}

		public bool isSelected()
		{
			return m_bSelected;
		}

		public void setEntityId(int id)
		{
			entityId = id;
		}

		public void setIsSelected(bool isSelected)
		{
			// Invalidate forces a repaint, so the border colour follows the new selection state.
			m_bSelected = isSelected;
			
			// Update the border with the mocve
			Invalidate();
		}

		public string getName()
		{
			return m_szName;
		}

		public void setName(string name)
		{
			m_szName = name;
			entityNameLabel.Text = name;
		}

		#region Dragging Functions
		public void BeginDrag(MouseEventArgs e)
		{
			// We only start dragging on left click
			if (e.Button == MouseButtons.Left)
			{
				// Other buttons leave the dragging flag as it was.
				m_bIsDragging = true;
				m_iStartDragX = e.X;
				m_iStartDragY = e.Y;
			}
		}

		public void EndDrag()
		{
			m_bIsDragging = false;
		}
		#endregion

		#region Forms Events
		void Objective_MouseDown(object sender, MouseEventArgs e)
		{
			BringToFront();
			BeginDrag(e);
		}

		void Objective_MouseUp(object sender, MouseEventArgs e)
		{
			EndDrag();
		}

		public void Objective_MouseMove(object sender, MouseEventArgs e)
		{
			if (m_bIsDragging == false)
				return;

			int newX, newY;
			Point oldPos;

			// The cursor position is relative to the control, which moves with it. For example,
			// Location (100,50), grab at (10,10) and cursor at (15,7) give a new location of
			// (105,47).
			newX = Location.X + (e.X - m_iStartDragX);
			newY = Location.Y + (e.Y - m_iStartDragY);

			// Dont allow dragging off the top or left side of the parent frame
			if (newX < 0)
				newX = 0;
			// Only the top and left edges are clamped; nothing limits dragging to the right or
			// down.
			if (newY < 0)
				newY = 0;

			oldPos = Location;
			Location = new Point(newX, newY);

			if (m_Parent != null)
				m_Parent.EntityPostMove(this, oldPos);
		}
		#endregion
	}

	// Objectives Object
	public class Objective : VMFEntity
	{
		private string m_szBoundaryName;
		private string m_szObjectiveDesc;

		/// <summary>
		/// Duplicate names are allowed, and removeItemName removes only the first match.
		/// </summary>
		private IList<string> m_ItemNames;

		public Objective(ObjectiveForm form) : base(form)
		{
			m_ItemNames = new List<string>();
		}

		public int getItemCount()
		{
			return m_ItemNames.Count;
		}

		/// <summary>
		/// Returns the list itself, so changes a caller makes affect this objective.
		/// </summary>
		public IList<string> getItemNames()
		{
			return m_ItemNames;
		}

		public void addItemName(string name)
		{
			m_ItemNames.Add(name);
		}

		public void removeItemName(string name)
		{
			m_ItemNames.Remove(name);
		}

		public string getObjectiveBoundaryName()
		{
			return m_szBoundaryName;
		}

		public void setObjectiveBoundaryName(string name)
		{
			m_szBoundaryName = name;
		}

		public string getObjectiveDescription()
		{
			return m_szObjectiveDesc;
		}

		public void setObjectiveDescription(string description)
		{
			m_szObjectiveDesc = description;
		}
	}

	// Anti Objective Object
	class AntiObjective : Objective
	{
		public AntiObjective(ObjectiveForm form) : base(form) { }
	}

	// Extraction Zone Object
	public class ExtractionZone : VMFEntity
	{
		public ExtractionZone(ObjectiveForm form) : base(form) 
		{
			// The type label is hidden by default and shown only for extraction zones.
			typeLabel.Show();
		}
	}
}
