using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

using NMRObjective.Entities;

namespace NMRObjective.MapLoading
{
	class VMFParser
	{
		/// <summary>
		/// Must be set before ParseVMF, because every entity built there takes this form in its
		/// constructor and extraction zones are placed by its width.
		/// </summary>
		private static ObjectiveForm m_ParentForm;

		// Sets the current Objective Form being used
		public static void SetObjectiveForm(ObjectiveForm form)
		{
			m_ParentForm = form;
		}

		// This function takes in a VMF file and separates all Objectives, Anti-Objectives, and Extraction Points into 3 buckets that are passed in
		// Returns a true/false for success
		public static bool ParseVMF(string filename, 
			ref IDictionary<string, VMFEntity> objectives, 
			ref IDictionary<string, VMFEntity> antiObjectives, 
			ref IDictionary<string, VMFEntity> extractionZones)
		{
			// The buckets are emptied first, so after a failed parse they hold whatever was read
			// before the error.
			objectives.Clear();
			antiObjectives.Clear();
			extractionZones.Clear();

			FileStream vmfFileStream = null;
			StreamReader vmfReader = null;
			string readingLine;
			try
			{
				vmfFileStream = File.OpenRead(filename);
				vmfReader = new StreamReader(vmfFileStream);

				// File format iteration values
				int bracketDepth = 0;
				int visgroupDepth = 0;
				int antiGroupDepth = 0;
				int entityNamesDepth = 0;

				bool readingObjectivesVisgroup = false;
				bool readingVisgroups = false;
				bool isReadingAntiObjective = false;
				bool readingEntityLump = false;

				// Current Working Objective Values
				VMFEntity currentWorkingEntity = null;
				string currentWorkingItemName = "";
				string currentWorkingEntityClass = "";
				int currentWorkingGroupId = -1;
				int currentWorkingId = -1;

				// The reader works line by line, so a brace counts only when it stands alone on
				// its line after trimming.
				while ((readingLine = vmfReader.ReadLine()) != null)
				{
					readingLine = readingLine.Trim();

					if (readingLine.Equals("{"))
					{
						bracketDepth++;

						// Opening new objective, create a new entity
						if (readingVisgroups)
						{
							if (isReadingAntiObjective)
							{
								currentWorkingEntity = new AntiObjective(m_ParentForm);
							}
							else
							{
								currentWorkingEntity = new Objective(m_ParentForm);
							}
						}
					}
					else if (readingLine.Equals("}"))
					{
						bracketDepth--;

						// Do our Objective or Anti Objective saves
						if (currentWorkingEntity != null)
						{
							// A bug was encountered once where there was an empty objective and an anti objective named anti that caused problems. 
							// This will skip that

							if ((currentWorkingEntity.getName() != null) && (!currentWorkingEntity.getName().Equals("anti")))
							{
								// Give the entity a point on the grid
								if (isReadingAntiObjective == false)
								{
									// Objectives fill a grid of four per row, 75 pixels apart,
									// with a 10 pixel margin. The sixth one (count 5) lands at
									// (85, 85). Anti-objectives keep their default position.
									currentWorkingEntity.setPosition(objectives.Count % 4 * 75 + 10, (objectives.Count / 4)*75 + 10);
								}
								
								if (isReadingAntiObjective)
								{
									if (antiObjectives.ContainsKey(currentWorkingEntity.getName()) == false)
										antiObjectives.Add(currentWorkingEntity.getName(), currentWorkingEntity);
									else
										MessageBox.Show("Warning: Duplicate anti-objective named '" + currentWorkingEntity.getName() + "' found.");
								}
								else
								{
									if (objectives.ContainsKey(currentWorkingEntity.getName()) == false)
										objectives.Add(currentWorkingEntity.getName(), currentWorkingEntity);
									else
										MessageBox.Show("Warning: Duplicate objective named '" + currentWorkingEntity.getName() + "' found.");
								}
							}

							currentWorkingEntity = null;
						}
						else if (readingEntityLump && bracketDepth <= entityNamesDepth)
						{
							readingEntityLump = false;
							entityNamesDepth = 0;

							if (currentWorkingItemName != "" && currentWorkingGroupId != -1)
							{
								// Look for the matching objective by groupids
								bool foundObjective = false;
								foreach (string key in objectives.Keys)
								{
									if (objectives[key].getEntityId() == currentWorkingGroupId)
									{
										// In a matched objective, a boundary entity sets the
										// boundary name and any other class is added as an item.
										if (currentWorkingEntityClass.Equals("nmrih_objective_boundary"))
											(objectives[key] as Objective).setObjectiveBoundaryName(currentWorkingItemName);
										else
											(objectives[key] as Objective).addItemName(currentWorkingItemName);

										foundObjective = true;
										break;
									}
								}

								// Look for the matching anti objective if the matching objective was not found
								if (foundObjective == false)
								{
									// Anti-objectives only collect items, never a boundary name.
									foreach (string key in antiObjectives.Keys)
									{
										if (antiObjectives[key].getEntityId() == currentWorkingGroupId)
										{
											(antiObjectives[key] as Objective).addItemName(currentWorkingItemName);
											foundObjective = true;
											break;
										}
									}
								}
							}
							else if (currentWorkingItemName != "" && currentWorkingEntityClass.Equals("nmrih_extract_point")) // Extraction zone
							{
								// Create a new extraction zone entity
								VMFEntity extractionZone = new ExtractionZone(m_ParentForm);
								// Extraction points are taken only when they carry no visgroup id.
								// Otherwise the branch above treats them as items.
								extractionZone.setEntityId(currentWorkingId);
								extractionZone.setName(currentWorkingItemName);
								// Zones fill from the right edge, four per row. With a width of
								// 800, count 0 gives x 705 and count 5 gives (630, 85).
								extractionZone.setPosition(m_ParentForm.Width - ((extractionZones.Count % 4) + 1) * 75 - 20, (10 + (extractionZones.Count/4) * 75));
								extractionZone.BackColor = Color.FromArgb(155, 200, 175);

								if (extractionZones.ContainsKey(currentWorkingItemName) == false)
									extractionZones.Add(currentWorkingItemName, extractionZone);
								else
									MessageBox.Show("Warning: Duplicate extraction zone named '" + currentWorkingItemName + "' found.");
							}
							// Reset the name, class and group id so they do not carry into the
							// next entity.
							currentWorkingItemName = "";
							currentWorkingEntityClass = "";
							currentWorkingGroupId = -1;
						}
						else if (readingObjectivesVisgroup && bracketDepth < visgroupDepth)
						{
							readingObjectivesVisgroup = false;
						}
					}
					else if (readingLine.Equals("visgroups"))
					{
						readingVisgroups = true;
					}
					else if (readingLine.Equals("entity"))
					{
						readingEntityLump = true;
						entityNamesDepth = bracketDepth;
					}
					else
					{
						// Handle edge case with nmrih_objective_output entity
						if (readingVisgroups == true && bracketDepth == 0)
						{
							readingVisgroups = false;
							readingObjectivesVisgroup = false;

							if (currentWorkingEntity != null)
							{
								if (isReadingAntiObjective)
									antiObjectives.Add(currentWorkingEntity.getName(), currentWorkingEntity);
								else
									objectives.Add(currentWorkingEntity.getName(), currentWorkingEntity);
							}
						}


						// Fix an edge case with Anti Objectives
						if (isReadingAntiObjective && bracketDepth < antiGroupDepth)
						{
							// Nested groups stay anti-objectives until a key line appears
							// shallower than the depth where the "anti" name was read.
							isReadingAntiObjective = false;
						}

						// Parse out the key valye pair from the line
						string keyName, keyValue;
						parseKeyValue(readingLine, out keyName, out keyValue);

						// Read Visgroups
						if (readingVisgroups && !readingObjectivesVisgroup && keyName.Equals("name") && keyValue.Equals("Objectives"))
						{
							visgroupDepth = bracketDepth;
							readingObjectivesVisgroup = true;
						}
						else if (readingObjectivesVisgroup && currentWorkingEntity != null)
						{
							if (keyName.Equals("name"))
							{
								// A group named "anti" marks the groups nested in it as
								// anti-objectives, and the group itself is skipped when it closes.
								if (keyValue.Equals("anti"))
								{
									antiGroupDepth = bracketDepth;
									isReadingAntiObjective = true;
								}

								currentWorkingEntity.setName(keyValue);
							}
							else if (keyName.Equals("visgroupid"))
							{
								currentWorkingEntity.setEntityId(Int32.Parse(keyValue));
							}
                            else if(keyName.Equals("color"))
                            {
                                // Colour is three numbers separated by spaces, such as "255 128
                                // 0". A non-number or a value outside 0 to 255 throws and fails
                                // the whole parse.
                                string[] values = keyValue.Split();
                                int r, g, b;

                                r = Int32.Parse(values[0]);
                                g = Int32.Parse(values[1]);
                                b = Int32.Parse(values[2]);

                                currentWorkingEntity.BackColor = Color.FromArgb(r, g, b);
                            }
						}
						else if (readingEntityLump)
						{
							// Parse relevant items in the entity lump
							if (keyName.Equals("targetname"))
							{
								currentWorkingItemName = keyValue;
							}
							else if (keyName.Equals("visgroupid"))
							{
								currentWorkingGroupId = Int32.Parse(keyValue);
							}
							else if (keyName.Equals("classname"))
							{
								currentWorkingEntityClass = keyValue;
							}
							else if (keyName.Equals("id"))
							{
								currentWorkingId = Int32.Parse(keyValue);
							}
						}
					}
				}

				// Close the stream readers
				vmfReader.Close();
				vmfFileStream.Close();
			}
			catch (Exception e)
			{
				// Any error, including a bad number, shows a message, closes the streams and
				// returns false.
				MessageBox.Show("An exception occurred while reading VMF file.\n" + e.ToString());
				if (vmfReader != null)
					vmfReader.Close();
				if (vmfFileStream != null)
					vmfFileStream.Close();
				return false;
			}
			return true;
		}

		// Parses out the current value from a VMF key value line - use to improve reading speed on each line
		private static void parseKeyValue(string line, out string name, out string value)
		{
			name = "";
			value = "";

			// Lines look like "name" "Objectives". The search starts at 1 to skip the opening
			// quote, so firstSplit is 5 and the name is "name". A blank line is searched from 0
			// and gives nothing.
			int firstSplit = line.IndexOf('"', Math.Min(1, line.Length));

			if (firstSplit == -1)
				return;

			name = line.Substring(1, firstSplit - 1);

			// This should avoid some index out of bounds exceptions with badly formatted map files
			if (firstSplit + 2 > line.Length)
				return;

			// This assumes one space between the two parts. 5 becomes 7, the value's opening
			// quote, and the value stops before the closing quote, giving "Objectives".
			firstSplit += 2;
			value = line.Substring(firstSplit + 1, line.Length - 2 - firstSplit);
		}
	}
}
