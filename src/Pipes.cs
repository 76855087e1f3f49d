/*
 * Empty marker component; PipeEngine adds up sprite widths only for children that carry it.
 */
using UnityEngine;

public class Pipes : MonoBehaviour
{
}
