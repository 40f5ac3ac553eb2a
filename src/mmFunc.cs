/*
 * Four operation codes, declared in order: order_n, order_time, query, unsubscribe.
 */
using UnityEngine;

public enum mmFunc { order_n,order_time,query,unsubscribe }
