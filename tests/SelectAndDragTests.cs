/*
 * Tests how the form selects boxes, shows an objective in the property grid, lets the grid edit
 * its description, and moves boxes by dragging. Each test loads the shared test map into a new
 * form and disposes the form afterwards. Selection goes through the form's public mouse-down
 * handler, and typeIntoGrid plays the part of a user edit so that the form's own grid handler
 * runs.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using NMRObjective.Entities;

namespace NMRObjective.Tests
{
	public class SelectAndDragTests
	{
		private static ObjectiveForm openMap()
		{
			ObjectiveForm form = new ObjectiveForm();
			form.loadMap(ObjectiveFormTests.MapFile);
			return form;
		}

		private static MouseEventArgs mouse(MouseButtons button, int x, int y)
		{
			// A single click with no wheel movement at (x, y).
			return new MouseEventArgs(button, 1, x, y, 0);
		}

		private static PropertyGrid getGrid(ObjectiveForm form)
		{
			return (PropertyGrid)form.Controls["propertyGrid"];
		}

		private static PropertyGridObjective click(ObjectiveForm form, string name)
		{
			form.Objective_MouseDown(ObjectiveFormTests.getBox(form, name), mouse(MouseButtons.Left, 5, 5));
			// An extraction zone leaves the grid empty, so this returns null for one.
			return getGrid(form).SelectedObject as PropertyGridObjective;
		}

		// Sets a property as the grid's editor does, and raises the grid's value change
		private static void typeIntoGrid(PropertyGrid grid, string label, object value)
		{
			// Climbs to the root, whose children are categories; the property sits one level below
			// them, and Single throws if the label is missing or repeated.
			GridItem root = grid.SelectedGridItem;
			while (root.Parent != null)
				root = root.Parent;
			GridItem item = root.GridItems.Cast<GridItem>().SelectMany(category => category.GridItems.Cast<GridItem>()).Single(property => property.Label == label);

			object oldValue = item.Value;
			// Setting through the descriptor raises no event, so the protected
			// OnPropertyValueChanged is called by reflection to run the form's handler, which
			// copies Description into the selected objective.
			item.PropertyDescriptor.SetValue(grid.SelectedObject, value);
			typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(grid, new object[] { new PropertyValueChangedEventArgs(item, oldValue) });
		}

		[Fact]
		public void Click_SelectsTheBoxAndShowsItsProperties()
		{
			using (ObjectiveForm form = openMap())
			{
				PropertyGridObjective shown = click(form, "obj_door");

				Assert.True(ObjectiveFormTests.getBox(form, "obj_door").isSelected());
				Assert.Equal("obj_door", shown.Name);
				Assert.Null(shown.Description);
				// Yes, because the map also has an anti-objective named obj_door.
				Assert.Equal("Yes", shown.AntiVisGroup);
				Assert.Equal("boundary_door", shown.BoundaryName);
			}
		}

		[Fact]
		public void Select_ClearsTheLastSelectionAndTellsAntiVisgroups()
		{
			using (ObjectiveForm form = openMap())
			{
				click(form, "obj_door");
				Assert.Equal("No", click(form, "obj_start").AntiVisGroup);
				Assert.False(ObjectiveFormTests.getBox(form, "obj_door").isSelected());

				// An extraction zone has nothing to show
				Assert.Null(click(form, "extract_roof"));
				Assert.True(ObjectiveFormTests.getBox(form, "extract_roof").isSelected());
				Assert.False(ObjectiveFormTests.getBox(form, "obj_start").isSelected());

				// Another map starts with nothing selected
				click(form, "obj_start");
				// Loading clears the selection and the grid before the new boxes are added.
				form.loadMap(ObjectiveFormTests.MapFile);
				Assert.Null(getGrid(form).SelectedObject);
				Assert.False(ObjectiveFormTests.getBox(form, "obj_start").isSelected());
			}
		}

		[Fact]
		public void Drag_MovesTheBoxAndRepaintsWhereItWas()
		{
			using (ObjectiveForm form = openMap())
			{
				// Showing the form creates the canvas handle; without a handle, Invalidate raises
				// no Invalidated event.
				form.Show();
				VMFEntity gas = ObjectiveFormTests.getBox(form, "obj_gas");
				List<Rectangle> repainted = new List<Rectangle>();
				ObjectiveFormTests.getCanvas(form).Invalidated += (sender, e) => repainted.Add(e.InvalidRect);

				// Grabbed at (20,10), the pointer moves to (25,12)
				gas.BeginDrag(mouse(MouseButtons.Left, 20, 10));
				gas.Objective_MouseMove(gas, mouse(MouseButtons.Left, 25, 12));

				// The box moves by the pointer's offset from the grab point: (160,10) plus (5,2)
				// gives (165,12), and its old rectangle is repainted.
				Assert.Equal(new Point(165, 12), gas.getPosition());
				Assert.Contains(new Rectangle(new Point(160, 10), gas.Size), repainted);
			}
		}

		[Fact]
		public void Drag_StopsAtTheTopAndLeftEdgesAndNeedsTheLeftButton()
		{
			using (ObjectiveForm form = openMap())
			{
				VMFEntity radio = ObjectiveFormTests.getBox(form, "obj_radio");

				radio.BeginDrag(mouse(MouseButtons.Right, 20, 10));
				radio.Objective_MouseMove(radio, mouse(MouseButtons.Right, 60, 60));
				// A right-button move leaves the box where the parser put it.
				Assert.Equal(new Point(235, 10), radio.getPosition());

				radio.BeginDrag(mouse(MouseButtons.Left, 20, 10));
				radio.Objective_MouseMove(radio, mouse(MouseButtons.Left, -500, -500));
				// The offset (-520,-510) from (235,10) would give (-285,-500); both coordinates
				// stop at zero.
				Assert.Equal(Point.Empty, radio.getPosition());
			}
		}

		[Fact]
		public void Description_TypedIntoTheGridStaysWithTheObjective()
		{
			using (ObjectiveForm form = openMap())
			{
				click(form, "obj_door");
				typeIntoGrid(getGrid(form), "Description", "Open the door");
				Assert.Equal("Open the door", ((Objective)ObjectiveFormTests.getBox(form, "obj_door")).getObjectiveDescription());

				click(form, "obj_start");
				// Reselecting builds a new grid object from the objective, so the typed text
				// outlasts the earlier grid object.
				Assert.Equal("Open the door", click(form, "obj_door").Description);
			}
		}
	}
}
