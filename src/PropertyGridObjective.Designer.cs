namespace NMRObjective
{
    internal class PropertyGridObjective
    {
        [System.ComponentModel.Description("Text displayed in-game, also supports localization tokens.")]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Properties")]
        public string Description
        {
            get
            {
                return m_Description;
            }

            set
            {
                m_Description = value;
            }
        }

        [System.ComponentModel.Description("Identifier for this objective.")]
        [System.ComponentModel.Category("Read-only (VMF)")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        public string Name
        {
            get
            {
                return m_Name;
            }

            set
            {
                m_Name = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Read-only (VMF)")]
        [System.ComponentModel.DisplayName("Has Anti-Visgroup?")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Description("Does this objective have an Anti-Visgroup?")]
        public string AntiVisGroup
        {
            get
            {
                return m_AntiVisGroup;
            }

            set
            {
                m_AntiVisGroup = value;
            }
        }

        [System.ComponentModel.Category("Read-only (VMF)")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Description("Targetname of the nmrih_objective_boundary entity.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("Targetname")]
        public string BoundaryName
        {
            get
            {
                return m_BoundaryName;
            }

            set
            {
                m_BoundaryName = value;
            }
        }

        private string m_Description;
        private string m_Name;
        private string m_AntiVisGroup;
        private string m_BoundaryName;
    }
}
