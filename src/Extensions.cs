/*
 * Generic extension helpers: picking the item whose key wins a pairwise test (MaxBy builds on
 * this), enum description lookup, a random pick, destroying children, half-second DOTween slides,
 * fixed text colours, a unix-seconds date parse and a world-space rectangle overlap test. None of them keeps state, so they
 * can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public static class Extensions
{
    /// <summary>
    /// Walks the sequence once and keeps a best item and its key. Each new key goes in as the
    /// tuple's Current, with the stored key as Candidate. When the predicate returns true, the new
    /// item becomes the best. Reference or nullable TSource takes the first loop, which skips null
    /// items and null keys and returns null when nothing is kept. Non-nullable value types take the
    /// second loop, which throws InvalidOperationException when no key is non-null.
    /// </summary>
    public static TSource ArgBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<(TKey Current, TKey Candidate), bool> predicate)
    {
        if (source == null) throw new ArgumentNullException("source");
        if (keySelector == null) throw new ArgumentNullException("keySelector");
        if (predicate == null) throw new ArgumentNullException("predicate");

        TSource argSource = default(TSource);
        TKey argKey = default(TKey);

        // default(TSource) is null only for reference and nullable types, so this test picks the
        // loop by type, not by data.
        if (argSource == null)
        {
            foreach (var item in source)
            {
                if (item == null) continue;
                var key = keySelector(item);
                if (key == null) continue;

                // While argSource is still null, the first usable item is taken without calling
                // the predicate.
                if (argSource == null || predicate((key, argKey)))
                {
                    argSource = item;
                    argKey = key;
                }
            }
            return argSource;
        }

        bool hasArgAgr = false;
        foreach (var item in source)
        {
            var key = keySelector(item);
            if (key == null) continue;
            if (hasArgAgr)
            {
                if (predicate((key, argKey)))
                {
                    argSource = item;
                    argKey = key;
                }
            }
            else
            {
                argSource = item;
                argKey = key;
                hasArgAgr = true;
            }
        }

        if (hasArgAgr)
        {
            return argSource;
        }

        throw new InvalidOperationException("Sequence contains no elements");
    }

    public static string GetDescription<T>(this T e) where T : IConvertible
    {
        // Looks up the enum field named by the value. If the text names no field, or the field has
        // no DescriptionAttribute, the result is an empty string.
        var fi = e.GetType().GetField(e.ToString());
        if (null != fi)
        {
            object[] attributes = fi.GetCustomAttributes(typeof(DescriptionAttribute), true);
            if (attributes != null && attributes.Length > 0)
                return ((DescriptionAttribute)attributes[0]).Description;
        }
        return "";
    }
    public static string GetName<T>(this T e) where T : IConvertible
    {
        // Removes every occurrence of "control.", not only a leading one.
        return e.GetDescription().Replace("control.", "");
    }

    public static TSource MaxBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, IComparer<TKey> comparer = null)
    {
        comparer = comparer ?? Comparer<TKey>.Default;
        // An item replaces the best only when its key is strictly greater, so ties keep the
        // earliest item: keys 3, 7, 7 return the first item keyed 7.
        return source.ArgBy<TSource, TKey>(keySelector, keys => comparer.Compare(keys.Current, keys.Candidate) > 0);
    }

    public static TSource Random<TSource>(this IEnumerable<TSource> source)
    {
        // Copies the sequence into a list and indexes a random slot. On an empty sequence Next(0)
        // returns 0 and the indexing throws.
        System.Random r = new System.Random();
        List<TSource> enumerable = source.ToList();
        int next = r.Next(enumerable.Count());
        return enumerable[next];
    }
    public static Transform Clear(this Transform transform)
    {
        // Destroy takes effect at the end of the frame, so destroying children while iterating
        // over them works.
        foreach (Transform child in transform)
        {
            UnityEngine.Object.Destroy(child.gameObject);
        }
        return transform;
    }
    public static Transform Clear<T>(this Transform transform)
    {
        // Only direct children that carry a T component are destroyed.
        foreach (Transform child in transform)
        {
            if (child.GetComponent<T>() != null)
            {
                UnityEngine.Object.Destroy(child.gameObject);
            }
        }
        return transform;
    }

    public static void DoMoveTop(this Transform transform)
    {
        // Tweens to a fixed local position, not an offset from the current one.
        transform.DOLocalMove(Vector3.up * 2160f, 0.5f);
    }
    public static void DoMoveLeft(this Transform transform)
    {
        transform.DOLocalMove(Vector3.left * 1300f, 0.5f);
    }
    public static void DoMoveRight(this Transform transform)
    {
        transform.DOLocalMove(Vector3.right * 1300f, 0.5f);
    }
    public static void DoMoveBottom(this Transform transform)
    {
        transform.DOLocalMove(Vector3.down * 2160f, 0.5f);
    }
    public static void DoMoveCenter(this Transform transform)
    {
        transform.DOLocalMove(Vector3.zero, 0.5f);
    }

    public static void TextColorAccept(this Text text)
    {
        text.color = new Color(0.09411765f, 0.4392157f, 0.09411765f);
    }
    public static void TextColorReject(this Text text)
    {
        text.color = new Color(0.8392157f, 0.101960786f, 0.011764706f);
    }
    public static void TextColorPending(this Text text)
    {
        text.color = new Color(0.7764706f, 0.5058824f, 0.08627451f);
    }
    public static DateTime FromUnixTime(this string unixSeconds)
    {
        return DateTimeOffset.FromUnixTimeSeconds(long.Parse(unixSeconds)).LocalDateTime;
    }
    public static bool RectOverlaps(this RectTransform rectTrans1, RectTransform rectTrans2)
    {
        // Corner 0 is bottom-left and corner 2 is top-right, so one array serves both rects.
        // Rect.Overlaps uses strict comparisons, so rects that only share an edge do not overlap.
        Vector3[] corners = new Vector3[4];

        rectTrans1.GetWorldCorners(corners);
        Rect rect1 = new Rect(corners[0].x, corners[0].y, corners[2].x - corners[0].x, corners[2].y - corners[0].y);

        rectTrans2.GetWorldCorners(corners);
        Rect rect2 = new Rect(corners[0].x, corners[0].y, corners[2].x - corners[0].x, corners[2].y - corners[0].y);

        return rect1.Overlaps(rect2);
    }

}
