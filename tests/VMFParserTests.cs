using System.Collections.Generic;
using Xunit;

using NMRObjective.Entities;
using NMRObjective.MapLoading;

namespace NMRObjective.Tests
{
	public class VMFParserTests
	{
		private IDictionary<string, VMFEntity> m_Objectives = new Dictionary<string, VMFEntity>();
		private IDictionary<string, VMFEntity> m_AntiObjectives = new Dictionary<string, VMFEntity>();
		private IDictionary<string, VMFEntity> m_ExtractionZones = new Dictionary<string, VMFEntity>();

		private bool parse(ObjectiveForm form, string filename)
		{
			VMFParser.SetObjectiveForm(form);
			return VMFParser.ParseVMF(filename, ref m_Objectives, ref m_AntiObjectives, ref m_ExtractionZones);
		}

		[Fact]
		public void ParseVMF_SortsGroupsAndEntitiesByTheirRules()
		{
			using (ObjectiveForm form = new ObjectiveForm())
			{
				Assert.True(parse(form, ObjectiveFormTests.MapFile));

				// Only groups inside "Objectives" count, and the "anti" group itself is skipped
				Assert.Equal(new[] { "obj_door", "obj_escape", "obj_gas", "obj_radio", "obj_start" }, new SortedSet<string>(m_Objectives.Keys));

				// The groups inside "anti" collect items, a boundary entity too, but no boundary name
				AntiObjective antiDoor = Assert.IsType<AntiObjective>(Assert.Single(m_AntiObjectives).Value);
				Assert.Equal("obj_door", antiDoor.getName());
				Assert.Equal(new[] { "anti_door_key", "anti_boundary" }, antiDoor.getItemNames());
				Assert.Null(antiDoor.getObjectiveBoundaryName());

				// An extraction point in an objective's visgroup is an item, not a zone
				Assert.Equal(new[] { "extract_gas" }, ((Objective)m_Objectives["obj_gas"]).getItemNames());
				Assert.Equal(new[] { "extract_boat", "extract_roof" }, new SortedSet<string>(m_ExtractionZones.Keys));
			}
		}

		[Fact]
		public void ParseVMF_WarnsOfADuplicateAndKeepsTheFirst()
		{
			// The blank line between the two groups is skipped, not a failure
			string map = ObjectiveFormTests.writeMap("visgroups\n{\n\tvisgroup\n\t{\n\t\t\"name\" \"Objectives\"\n"
				+ "\t\tvisgroup\n\t\t{\n\t\t\t\"name\" \"obj_a\"\n\t\t\t\"color\" \"1 2 3\"\n\t\t}\n\n"
				+ "\t\tvisgroup\n\t\t{\n\t\t\t\"name\" \"obj_a\"\n\t\t\t\"color\" \"4 5 6\"\n\t\t}\n\t}\n}\n");
			using (ObjectiveForm form = new ObjectiveForm())
			{
				bool parsed = false;
				Assert.Equal(1, ObjectiveFormTests.closeMessagesDuring(() => parsed = parse(form, map)));

				Assert.True(parsed);
				Assert.Equal(3, Assert.Single(m_Objectives).Value.BackColor.B);
			}
		}
	}
}
