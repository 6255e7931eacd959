/*
 * Holds the values of one parsed JSON array as a list.
 */
using System.Collections.Generic;

namespace SimpleJson
{
    public class JsonArray : List<object>
    {
    }
}
