using System;
using System.Text;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Prints a tree view as indented text (the journal viewer's Print): each expanded node on its own line,
    /// indented by its level, shown in a print preview first.
    /// </summary>
    public class AcquityPrintTreeView
    {
        public void PrintPreviewTree(TreeView tree, string title)
        {
            AcquityPrintDocument document = new AcquityPrintDocument(title, TreeText(tree));
            using (PrintPreviewDialog preview = new PrintPreviewDialog())
            {
                preview.Document = document;
                preview.ShowDialog();
            }
        }

        /// <summary>
        /// The text printed for the tree: the visible nodes, two spaces of indent per level.
        /// </summary>
        public static string TreeText(TreeView tree)
        {
            StringBuilder text = new StringBuilder();
            AppendNodes(text, tree.Nodes, 0);
            return text.ToString();
        }

        private static void AppendNodes(StringBuilder text, TreeNodeCollection nodes, int level)
        {
            foreach (TreeNode node in nodes)
            {
                text.Append(' ', level * 2).AppendLine(node.Text);
                if (node.IsExpanded)
                    AppendNodes(text, node.Nodes, level + 1);
            }
        }
    }
}
