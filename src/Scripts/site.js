// Page helpers that the server output of PMIS calls.

// Shows or hides a panel and turns its chevron icon.
function TToggle(iconId, panelId) {
    var panel = document.getElementById(panelId), icon = document.getElementById(iconId);
    if (!panel) return;
    var hidden = panel.style.display === 'none';
    panel.style.display = hidden ? '' : 'none';
    if (icon) icon.className = icon.className.replace(hidden ? 'chevron-down' : 'chevron-up', hidden ? 'chevron-up' : 'chevron-down');
}

// Trial balances

// Human resources

// Statements: the "Overlay" chart type of Chart.js 1

// WBS
// Draws the WBS as nested lists in #WBS_Tree; an item whose parent is not listed is a top item.
function WBS_Generator(ids, parents, descs) {
    var tree = document.getElementById('WBS_Tree'), lists = {};
    function list(id, into) {
        if (!lists[id]) { lists[id] = document.createElement('ul'); into.appendChild(lists[id]); }
        return lists[id];
    }
    var items = {};
    for (var i = 0; i < ids.length; i++) {
        items[ids[i]] = document.createElement('li');
        items[ids[i]].textContent = ids[i].replace(/_/g, '.') + ' ' + descs[i];
    }
    for (var j = 0; j < ids.length; j++)
        list(items[parents[j]] ? parents[j] : '', items[parents[j]] || tree).appendChild(items[ids[j]]);
}

// Equipment

// Project progress

// Virtual tours
