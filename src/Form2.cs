/*
 * Empty form whose constructor only applies the designer-built layout.
 */
using System;
using System.Windows.Forms;

namespace lansalor
{
    public partial class Form2 : Form
    {
        public Form2()
        {
            InitializeComponent();
        }
    }
}
