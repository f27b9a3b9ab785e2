/*
 * Finds a shortest path of grid cells between two nodes by breadth-first search, through one
 * lazily created shared instance. BFS empties its four lists, puts start in the open queue, then
 * repeatedly takes the front node, moves it to close, and appends each neighbour from
 * Node.FindNodeChild that is in neither list, with its parent set to the node just taken. When the
 * end position is reached, parent links are followed back to fill result, which GetResult returns.
 * If the queue empties first, result stays empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class BFSAlgorithm
{
    private List<Node> open;
    private List<Node> close;
    private List<Node> child;
    private List<Node> result;

    /// <summary>
    /// Created on the first read of Instance and reused after that, so every caller shares the same
    /// lists.
    /// </summary>
    private static BFSAlgorithm instance = null;

    private BFSAlgorithm()
    {
        open = new List<Node>();
        close = new List<Node>();
        child = new List<Node>();
        result = new List<Node>();
    }

    public static BFSAlgorithm Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new BFSAlgorithm();
            }
            return instance;
        }
    }

    public void BFS(Node start, Node end)
    {
        open.Clear();
        close.Clear();
        child.Clear();
        result.Clear();

        // FindNodeChild reads its parent's position, so start needs a non-null parent. This parent
        // has no parent of its own, so the path walk stops there and it becomes the first entry of
        // result.
        start.SetNodeParent(new Node(100));
        open.Add(start);
        while (true)
        {
            if (open.Count == 0)
            {
                
                return;
            }
            // Taking from the front makes open a first-in, first-out queue, so the end is first
            // reached along a path with the fewest steps.
            Node check = open[0];
            close.Add(check);
            open.RemoveAt(0);
            // Positions are compared rather than references because FindNodeChild creates new Node
            // objects for every neighbour.
            if (check.GetPosition() == end.GetPosition())
            {
                FindRoadFromBeginToGoal(check);
                // Drops the start's placeholder parent. For a path 10 to 11 to 12, the walk builds
                // [placeholder, 10, 11, 12], and this leaves [10, 11, 12].
                result.RemoveAt(0);
                return;
            }
            
            // Replaces the list with a new one on each step, so the list made in the constructor
            // is only a starting value.
            child = check.FindNodeChild();
            
            for (int i = 0; i < child.Count; i++)
            {
                Node tmpChild = child[i];
                bool coOpen = false;
                // neu trong open ton tai tmpChild thi ko them 
                for (int j = 0; j < open.Count; j++)
                {
                    Node tmpOpen = open[j];
                    if (tmpChild.GetPosition() == tmpOpen.GetPosition())
                    {
                        coOpen = true;
                        break;
                    }
                }
                // tim tmp tong close
                if (coOpen == false)
                {
                    int j;
                    for (j = 0; j < close.Count; j++)
                    {
                        Node tmpClose = close[j];

                        if (tmpChild.GetPosition() == tmpClose.GetPosition())
                        {
                            break;
                        }
                    }
                    //day la node moi
                    if (j == close.Count)
                    {
                        //setting Nodecha(before) cho the data
                        tmpChild.SetNodeParent(check );
                        // The parent is set only the first time a position is found, so it keeps
                        // the earliest predecessor, the one on a shortest path.
                        open.Add(tmpChild);
                    }
                }
            }
        }
    }

    // setting result [List<Node> result ];
    private void FindRoadFromBeginToGoal(Node node)
    {
        // Recursing before adding puts the start first and the goal last. The recursion depth
        // equals the path length.
        if (node != null)
        {
            FindRoadFromBeginToGoal(node.GetNodeParent());
            result.Add(node);
        }
    }

    /// <summary>
    /// Returns the live list, which the next BFS call clears and refills.
    /// </summary>
    public List<Node> GetResult()
    {
        return result;
    }
}
