using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

using NMRObjective.Entities;

// Windows Forms wants one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NMRObjective.Tests
{
	public class ObjectiveFormTests
	{
		// The map kept with the tests, copied to the test output folder (xunit runs a shadow copy of the assembly)
		internal static readonly string MapFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "objectives.vmf");

		internal static Panel getCanvas(ObjectiveForm form)
		{
			return (Panel)form.Controls["canvasPanel"];
		}

		internal static VMFEntity getBox(ObjectiveForm form, string name)
		{
			return getCanvas(form).Controls.Cast<VMFEntity>().Single(box => box.getName() == name);
		}

		// Writes a map into a temporary file and returns its name
		internal static string writeMap(string text)
		{
			string filename = Path.GetTempFileName();
			File.WriteAllText(filename, text);
			return filename;
		}

		// Runs the action while a timer closes every message box it opens. Returns how many were closed.
		internal static int closeMessagesDuring(Action action)
		{
			int closed = 0;
			using (Timer timer = new Timer())
			{
				timer.Interval = 100;
				timer.Tick += delegate
				{
					foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
					{
						if (!(open is ObjectiveForm))
						{
							open.Close();
							closed++;
						}
					}
				};
				timer.Start();
				action();
			}
			return closed;
		}

		[Fact]
		public void OpenMap_ShowsObjectivesAndZonesWhereTheParserPlacedThem()
		{
			using (ObjectiveForm form = new ObjectiveForm())
			{
				form.loadMap(MapFile);

				// Objectives fill rows of four from the left, zones from the right of the 800 wide window
				var expected = new[] {
					new { Name = "obj_start", Place = new Point(10, 10), Colour = Color.FromArgb(255, 0, 0) },
					new { Name = "obj_door", Place = new Point(85, 10), Colour = Color.FromArgb(0, 255, 0) },
					new { Name = "obj_gas", Place = new Point(160, 10), Colour = Color.FromArgb(0, 0, 255) },
					new { Name = "obj_radio", Place = new Point(235, 10), Colour = Color.FromArgb(255, 255, 0) },
					new { Name = "obj_escape", Place = new Point(10, 85), Colour = Color.FromArgb(0, 255, 255) },
					new { Name = "extract_roof", Place = new Point(705, 10), Colour = Color.FromArgb(155, 200, 175) },
					new { Name = "extract_boat", Place = new Point(630, 10), Colour = Color.FromArgb(155, 200, 175) },
				};
				Panel canvas = getCanvas(form);

				// Only objectives and zones are drawn: the anti-objective of the same name as obj_door is not
				Assert.Equal(expected.Select(box => box.Name).OrderBy(name => name), canvas.Controls.Cast<VMFEntity>().Select(box => box.getName()).OrderBy(name => name));
				foreach (var box in expected)
				{
					Assert.Equal(box.Place, getBox(form, box.Name).getPosition());
					Assert.Equal(box.Colour.ToArgb(), getBox(form, box.Name).BackColor.ToArgb());
				}
				Assert.IsType<ExtractionZone>(getBox(form, "extract_roof"));

				// The boundary and the other entity in an objective's visgroup
				Objective door = Assert.IsType<Objective>(getBox(form, "obj_door"));
				Assert.Equal("boundary_door", door.getObjectiveBoundaryName());
				Assert.Equal(new[] { "door_key" }, door.getItemNames());
			}
		}

		[Fact]
		public void OpenMap_WithABadColourShowsWhyAndNoBoxes()
		{
			string badMap = writeMap("visgroups\n{\n\tvisgroup\n\t{\n\t\t\"name\" \"Objectives\"\n\t\t\"visgroupid\" \"1\"\n"
				+ "\t\tvisgroup\n\t\t{\n\t\t\t\"name\" \"obj_a\"\n\t\t\t\"color\" \"1 2 3\"\n\t\t}\n"
				+ "\t\tvisgroup\n\t\t{\n\t\t\t\"name\" \"obj_b\"\n\t\t\t\"color\" \"red 0 0\"\n\t\t}\n\t}\n}\n");
			using (ObjectiveForm form = new ObjectiveForm())
			{
				form.loadMap(MapFile);

				// The previous map's boxes go, and nothing read before the error is drawn
				Assert.Equal(1, closeMessagesDuring(() => form.loadMap(badMap)));
				Assert.Empty(getCanvas(form).Controls);
			}
		}
	}
}
