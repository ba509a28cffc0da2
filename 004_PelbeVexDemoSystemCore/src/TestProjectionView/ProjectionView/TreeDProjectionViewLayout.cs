/*
 * An empty TableLayoutPanel subclass whose constructor adds no behaviour.
 */
using System.Windows.Forms;

namespace TestProjectionView.ProjectionView
{
    public class TreeDProjectionViewLayout : TableLayoutPanel
    {

       

        public TreeDProjectionViewLayout()
        {

        
        }
        
    }
}
