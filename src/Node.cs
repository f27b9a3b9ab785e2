/*
 * A grid cell used in path search. Its position is a single index, where row is position divided
 * by NUMBER_SLOT_ONE_WAY and column is the remainder. FindNodeChild returns the neighbours up,
 * down, left and right that are inside the grid, leaving out the parent's cell and any cell
 * holding a ball from SpawnBall.listBallBig. Parent links chain a found cell back to the start for
 * BFSAlgorithm.
 */
using System.Collections.Generic;

public class Node
{
    private int position;
    //bien luu node cha
    private Node nodeParent;

    public Node(int _position)
    {
        this.position = _position;
    }

    // tra list cac node ke tiep cua any node
    public List<Node> FindNodeChild()
    {
        List<Node> output = new List<Node>();
        int row = position / ConstantValue.NUMBER_SLOT_ONE_WAY;
        int column = position % ConstantValue.NUMBER_SLOT_ONE_WAY;
        // Checking the column stops a cell at a row's edge from wrapping to the next row.
        if (column - 1 >= 0)
            output.Add(new Node(position - 1));
        if (column + 1 < ConstantValue.NUMBER_SLOT_ONE_WAY)
            output.Add(new Node(position + 1));
        if (row - 1 >= 0)
            output.Add(new Node(position - ConstantValue.NUMBER_SLOT_ONE_WAY));
        // The last allowed row index is 8.
        if (row + 1 <= 8)
            output.Add(new Node(position + ConstantValue.NUMBER_SLOT_ONE_WAY));

        for (int i = 0; i < output.Count; i++)
        {
            Node tmp = output[i];
            // nodeParent must already be set. At most one neighbour can match it, so the loop
            // stops after removing one.
            if (tmp.GetPosition() == nodeParent.GetPosition())
            {
                output.RemoveAt(i);
                break;
            }
        }
        for (int i = 0; i < output.Count; i++)
        {
            Node tmp = output[i];
            for(int j = 0; j < SpawnBall.listBallBig.Count; j++)
            {
                Ball script = SpawnBall.listBallBig[j].GetComponentInChildren<Ball>();
                if(tmp.GetPosition() == script.GetPosition())
                {
                    output.RemoveAt(i);
                    // Steps back so the element that moved into index i after the removal is also
                    // checked.
                    i--;
                    break;
                }
            }
            
        }
        return output;
    }

    public void SetNodeParent(Node _nodeParent)
    {
        this.nodeParent = _nodeParent;
    }

    public Node GetNodeParent()
    {
        return nodeParent;
    }

    public int GetPosition()
    {
        return position;
    }

}
