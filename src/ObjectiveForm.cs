using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using NMRObjective.Entities;
using NMRObjective.MapLoading;

namespace NMRObjective
{
	public partial class ObjectiveForm : Form
	{
		// The three buckets that VMFParser.ParseVMF fills for the open map, keyed by name
		private IDictionary<string, VMFEntity> m_Objectives;
		private IDictionary<string, VMFEntity> m_AntiObjectives;
		private IDictionary<string, VMFEntity> m_ExtractionZones;

		// The box that was clicked last, or null
		private VMFEntity m_SelectedEntity;

		public ObjectiveForm()
		{
			m_Objectives = new Dictionary<string, VMFEntity>();
			m_AntiObjectives = new Dictionary<string, VMFEntity>();
			m_ExtractionZones = new Dictionary<string, VMFEntity>();

			InitializeComponent();
		}

		#region Map Loading
		// Reads a VMF file and puts its objectives and extraction zones on the canvas where the
		// parser placed them. Anti-objectives are kept but not drawn.
		public void loadMap(string filename)
		{
			// Take the previous map's boxes off the canvas
			setSelectedEntity(null);
			for (int i = canvasPanel.Controls.Count - 1; i >= 0; i--)
				canvasPanel.Controls[i].Dispose();

			VMFParser.SetObjectiveForm(this);

			// On failure the parser has already shown why, and the canvas stays empty
			if (VMFParser.ParseVMF(filename, ref m_Objectives, ref m_AntiObjectives, ref m_ExtractionZones) == false)
				return;

			foreach (VMFEntity objective in m_Objectives.Values)
				canvasPanel.Controls.Add(objective);
			foreach (VMFEntity extractionZone in m_ExtractionZones.Values)
				canvasPanel.Controls.Add(extractionZone);
		}
		#endregion

		#region Selection
		// Selects a box, or nothing for null, and shows an objective's properties in the grid
		private void setSelectedEntity(VMFEntity entity)
		{
			if (m_SelectedEntity != null)
				m_SelectedEntity.setIsSelected(false);

			m_SelectedEntity = entity;
			propertyGrid.SelectedObject = null;

			if (entity == null)
				return;

			entity.setIsSelected(true);

			// Extraction zones have no properties to show
			Objective objective = entity as Objective;
			if (objective != null)
			{
				PropertyGridObjective gridObjective = new PropertyGridObjective();
				gridObjective.Name = objective.getName();
				gridObjective.Description = objective.getObjectiveDescription();
				gridObjective.AntiVisGroup = (m_AntiObjectives.ContainsKey(objective.getName()) ? "Yes" : "No");
				gridObjective.BoundaryName = objective.getObjectiveBoundaryName();
				propertyGrid.SelectedObject = gridObjective;
			}
		}
		#endregion

		#region Forms Events
		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
				loadMap(openFileDialog.FileName);
		}

		// The box's own handler has already brought it to the front and begun the drag
		public void Objective_MouseDown(object sender, MouseEventArgs e)
		{
			setSelectedEntity(sender as VMFEntity);
		}

		public void Objective_MouseUp(object sender, MouseEventArgs e)
		{
		}

		public void Objective_MouseMove(object sender, MouseEventArgs e)
		{
		}

		// Called by a box after each drag step with its location from before the step
		public void EntityPostMove(VMFEntity entity, Point oldPos)
		{
			// Repaint the part of the canvas that the box left
			canvasPanel.Invalidate(new Rectangle(oldPos, entity.Size));
		}

		// The grid only edits the description of the selected objective
		private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			(m_SelectedEntity as Objective).setObjectiveDescription((propertyGrid.SelectedObject as PropertyGridObjective).Description);
		}
		#endregion
	}
}
